namespace VELROVIK.Codex.Codex365.CodexLicense
{
    /// <summary>
    /// The first machine id of the activation request: the machine key of CodexMachineSpecific365.
    /// </summary>
    public class CodexMachineSpecificR4 : global::Calnero.CodexLicense.CodexMachineSpecific365
    {
    }
}
