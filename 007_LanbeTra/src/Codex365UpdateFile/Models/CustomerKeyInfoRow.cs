namespace Codex365UpdateFile.Models
{
    /// <summary>
    /// A customer key record handed to the package builder for its .mel, .rel and .sel data.
    /// </summary>
    public class CustomerKeyInfoRow
    {
    }
}
