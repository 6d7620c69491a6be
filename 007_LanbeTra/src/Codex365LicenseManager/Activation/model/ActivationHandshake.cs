/*
 * Pairs a key id with a timestamp, both carried as strings.
 */
namespace Codex365LicenseManager.Activation.model;

public class ActivationHandshake
{
    public string keyId { get; set; }

    public string timeStamp { get; set; }
}
