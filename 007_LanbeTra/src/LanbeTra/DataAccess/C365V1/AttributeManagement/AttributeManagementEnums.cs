namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    // The names the attribute management files use for the collections and attribute tables;
    // the values are those of LanbeTra.CodexAppEnum and LanbeTra.CodexAttributeEnum.

    public enum CodexBookTypeEnum
    {
        DRADEVO = CodexAppEnum.APP_DRADEVO,
        CGL = CodexAppEnum.APP_CGL,
        Codex = CodexAppEnum.APP_CODEX
    }

    public enum ApplicationEnum
    {
        DRADEVO365 = CodexAppEnum.APP_DRADEVO,
        CGl365 = CodexAppEnum.APP_CGL,
        Codex365 = CodexAppEnum.APP_CODEX
    }

    public enum CodexTypeEnum
    {
        Author = CodexAttributeEnum.ATR_AUTHOR,
        Type = CodexAttributeEnum.ATR_TYPE,
        Subject = CodexAttributeEnum.ATR_SUBJECT,
        Words = CodexAttributeEnum.ATR_WORD,
        Status = CodexAttributeEnum.ATR_STATUS,
        Category = CodexAttributeEnum.ATR_CATEGORY,
        Reserved = CodexAttributeEnum.ATR_RESERVED
    }

    public enum AttributeEnum
    {
        Author = CodexAttributeEnum.ATR_AUTHOR,
        DocumentType = CodexAttributeEnum.ATR_TYPE,
        DocumentSubject = CodexAttributeEnum.ATR_SUBJECT,
        DocumentKeyWords = CodexAttributeEnum.ATR_WORD,
        DocumentStatus = CodexAttributeEnum.ATR_STATUS,
        DocumentCategory = CodexAttributeEnum.ATR_CATEGORY,
        DocumentReseve = CodexAttributeEnum.ATR_RESERVED
    }
}
