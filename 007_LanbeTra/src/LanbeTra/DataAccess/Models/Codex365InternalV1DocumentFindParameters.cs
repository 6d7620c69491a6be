namespace LanbeTra.DataAccess.Models;

public class Codex365InternalV1DocumentFindParameters : Codex365V1DocumentFindParameters
{
    public string Encoding { get; set; } = string.Empty;

    public string Todo { get; set; } = string.Empty;
}
