/*
 * Lists the format kinds a document can belong to.
 */
namespace Calnero.Structures.BaseSystem;

public enum Codex365DocumentFormatTypes
{
    Document,
    SpreadSheed,
    Presentation,
    Picture,
    Media,
    Package,
    Other
}
