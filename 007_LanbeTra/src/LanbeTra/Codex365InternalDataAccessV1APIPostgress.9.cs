namespace LanbeTra
{


    public partial class Codex365InternalDataAccessV1APIPostgress : Codex.Codex365.CodexR4DataInterface.ICodex365InternalV1DataAccessAPI
    {
    }
}
