namespace VELROVIK.Codex.Codex365
{
    /// <summary>
    /// Product SKUs as Program.Main sets db_installer_app.state.ProductSKU.
    /// </summary>
    public enum CodexDDSKU_Defs
    {
        Codex365 = 1,
        Codex365I = 32,
        Codex365S = 128
    }
}
