/*
 * Converts records between the update-side types of Codex365DbUpdate.System and the CUF types of
 * Calnero.CUF365.System, with one pair of static methods for each of eight record kinds. Each
 * method builds a new target object and copies the properties it names by plain assignment. Byte
 * array properties are the exception: they are cloned, so source and result never hold the same
 * array. The class has no fields, so calls share no state and can be made in any order. A round
 * trip through a pair returns a new object at each step.
 */
using Codex365DbUpdate.System;
using Calnero.CUF365.System;

namespace Calnero.CUF365.Domain.Convertors;

/// <summary>
/// Every method here takes one source object and returns one new object. None of them checks its
/// argument, so a null input throws NullReferenceException at the first property read. Properties a
/// method does not name keep whatever the target's parameterless constructor sets. A property added
/// to one of these types therefore has to be added to both methods of its pair, or it is silently
/// dropped on conversion.
/// </summary>
public class CUF365ConvertorsSystem
{
    /// <summary>
    /// Builds a CUF_Codex365Application with an object initializer, reading each named property
    /// from the update record once. The result is created here and owned by the caller. Only
    /// RowTimeStamp is copied into a new array. Every other value is assigned as it stands, so any
    /// reference-type property other than that array ends up shared by both objects.
    /// </summary>
    public static CUF_Codex365Application UpdateCodex365Application_To_CUF(Update_Codex365Application input)
    {
        // The initializer runs its assignments in the listed order before the object is returned,
        // so the caller never sees a half-filled record. If a property read on input throws,
        // nothing is returned.
        return new CUF_Codex365Application
        {
        CodexApplicationId = input.CodexApplicationId,
        ApplicationDescription = input.ApplicationDescription,
        ApplicationFullName = input.ApplicationFullName,
        ApplicationName = input.ApplicationName,
        ApplicationNameSuffix = input.ApplicationNameSuffix,
        ApplicationNameSuffixExtended = input.ApplicationNameSuffixExtended,
        ApplicationSchemaName = input.ApplicationSchemaName,
        ApplicationType = input.ApplicationType,
        UpdateStatus = input.UpdateStatus,
        Tag = input.Tag,
        DisplayOrder = input.DisplayOrder,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365Application_To_CUF. It sets exactly the same fields, so converting
    /// one way and then back gives field-for-field equal values.
    /// </summary>
    public static Update_Codex365Application CUFCodex365Application_To_DB(CUF_Codex365Application input)
    {
        // Fills the database record one assignment at a time instead of through an initializer.
        // The effect is the same: a fresh object whose named properties match the input.
        var DB_Record = new Update_Codex365Application();
    DB_Record.CodexApplicationId = input.CodexApplicationId;
    DB_Record.ApplicationDescription = input.ApplicationDescription;
    DB_Record.ApplicationFullName = input.ApplicationFullName;
    DB_Record.ApplicationName = input.ApplicationName;
    DB_Record.ApplicationNameSuffix = input.ApplicationNameSuffix;
    DB_Record.ApplicationNameSuffixExtended = input.ApplicationNameSuffixExtended;
    DB_Record.ApplicationSchemaName = input.ApplicationSchemaName;
    DB_Record.ApplicationType = input.ApplicationType;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Tag = input.Tag;
    DB_Record.DisplayOrder = input.DisplayOrder;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Cloning gives the record its own array. With input.RowTimeStamp = {1, 2}, DB_Record gets a
    // separate {1, 2}, and writing 9 into its first element leaves the input at {1, 2}. A null
    // stays null; it does not become an empty array.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    // The caller receives the only reference to DB_Record.
    return DB_Record;
    }


    /// <summary>
    /// Converts an update-side cryptography record into its CUF form. It copies the algorithm
    /// columns, the shared Row bookkeeping and the Update bookkeeping. As in the other To_CUF
    /// methods, RowTimeStamp is the only array and the only value that is cloned.
    /// </summary>
    public static CUF_Codex365Cryptography UpdateCodex365Cryptography_To_CUF(Update_Codex365Cryptography input)
    {
        // Properties absent from this initializer stay at the values set by the
        // CUF_Codex365Cryptography constructor.
        return new CUF_Codex365Cryptography
        {
        AlgorithmId = input.AlgorithmId,
        AlgorithmName = input.AlgorithmName,
        AlgorithmType = input.AlgorithmType,
        Description = input.Description,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365Cryptography_To_CUF, with the same field set.
    /// </summary>
    public static Update_Codex365Cryptography CUFCodex365Cryptography_To_DB(CUF_Codex365Cryptography input)
    {
        // Starts from a default Update_Codex365Cryptography and overwrites only the properties
        // listed below.
        var DB_Record = new Update_Codex365Cryptography();
    DB_Record.AlgorithmId = input.AlgorithmId;
    DB_Record.AlgorithmName = input.AlgorithmName;
    DB_Record.AlgorithmType = input.AlgorithmType;
    DB_Record.Description = input.Description;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Gives the database record its own copy of the timestamp bytes. A later change to the CUF
    // object's array therefore does not leak into the record being written.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // This bookkeeping line matches the last line of the cryptography initializer above, property
    // for property.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Maps an update-side version record to CUF_Codex365DBVersionInformation. Id, Build, Major,
    /// Minor and Revision are copied unchanged; no component is combined, parsed or range-checked.
    /// For example, Major 2 and Minor 5 arrive as 2 and 5 in separate properties.
    /// </summary>
    public static CUF_Codex365DBVersionInformation UpdateCodex365DBVersionInformation_To_CUF(Update_Codex365DBVersionInformation input)
    {
        // The version parts stay separate properties in the result; nothing here builds a combined
        // version value from them.
        return new CUF_Codex365DBVersionInformation
        {
        Id = input.Id,
        Build = input.Build,
        Major = input.Major,
        Minor = input.Minor,
        Revision = input.Revision,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365DBVersionInformation_To_CUF, with the same field set.
    /// </summary>
    public static Update_Codex365DBVersionInformation CUFCodex365DBVersionInformation_To_DB(CUF_Codex365DBVersionInformation input)
    {
        // Reverse mapping for version records: a default Update_Codex365DBVersionInformation whose
        // named properties are overwritten from the CUF object.
        var DB_Record = new Update_Codex365DBVersionInformation();
    DB_Record.Id = input.Id;
    DB_Record.Build = input.Build;
    DB_Record.Major = input.Major;
    DB_Record.Minor = input.Minor;
    DB_Record.Revision = input.Revision;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Only the timestamp array is cloned. The numeric version parts are assigned directly as they
    // stand.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // Bookkeeping copy, the same as in every other To_DB method.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Converts a document encoding record. EcodingSuffix is copied under that exact name on both
    /// sides, so the property name has to stay the same in both types for this code to compile.
    /// </summary>
    public static CUF_Codex365DocumentEncoding UpdateCodex365DocumentEncoding_To_CUF(Update_Codex365DocumentEncoding input)
    {
        // The initializer sets the encoding columns first, then the Row bookkeeping, then the
        // Update bookkeeping, the same order as the reverse method.
        return new CUF_Codex365DocumentEncoding
        {
        DocumentEncodingId = input.DocumentEncodingId,
        Description = input.Description,
        DisplayOrder = input.DisplayOrder,
        EcodingSuffix = input.EcodingSuffix,
        EncodingName = input.EncodingName,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365DocumentEncoding_To_CUF, with the same field set.
    /// </summary>
    public static Update_Codex365DocumentEncoding CUFCodex365DocumentEncoding_To_DB(CUF_Codex365DocumentEncoding input)
    {
        // Reverse mapping for encoding records. It fills a new Update_Codex365DocumentEncoding and
        // leaves the CUF input unchanged.
        var DB_Record = new Update_Codex365DocumentEncoding();
    DB_Record.DocumentEncodingId = input.DocumentEncodingId;
    DB_Record.Description = input.Description;
    DB_Record.DisplayOrder = input.DisplayOrder;
    DB_Record.EcodingSuffix = input.EcodingSuffix;
    DB_Record.EncodingName = input.EncodingName;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Null-checked clone: a missing timestamp stays null instead of raising an exception from
    // Clone.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // Bookkeeping properties copied as in the other To_DB methods.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Converts a document format record, which carries two byte arrays: DisplayICON and
    /// RowTimeStamp. Each is cloned on its own, so editing the icon bytes on the result does not
    /// alter the update record. MIME, ContentType and the format text fields are assigned as they
    /// stand.
    /// </summary>
    public static CUF_Codex365DocumentFormat UpdateCodex365DocumentFormat_To_CUF(Update_Codex365DocumentFormat input)
    {
        // Both array properties use the same null check, so either can be null independently. An
        // icon of {7} and a null timestamp produce a new {7} and a null.
        return new CUF_Codex365DocumentFormat
        {
        DocumentFormatId = input.DocumentFormatId,
        FormatName = input.FormatName,
        FormatExtension = input.FormatExtension,
        FormatSuffix = input.FormatSuffix,
        FormatVersion = input.FormatVersion,
        ContentType = input.ContentType,
        FormatVersionDescription = input.FormatVersionDescription,
        MIME = input.MIME,
        DisplayICON = input.DisplayICON != null ? (byte[])input.DisplayICON.Clone() : null,
        DisplayOrder = input.DisplayOrder,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365DocumentFormat_To_CUF. Both byte arrays are cloned here as well.
    /// </summary>
    public static Update_Codex365DocumentFormat CUFCodex365DocumentFormat_To_DB(CUF_Codex365DocumentFormat input)
    {
        // Reverse mapping for format records. It builds a new Update_Codex365DocumentFormat from
        // the CUF object.
        var DB_Record = new Update_Codex365DocumentFormat();
    DB_Record.DocumentFormatId = input.DocumentFormatId;
    DB_Record.FormatName = input.FormatName;
    DB_Record.FormatExtension = input.FormatExtension;
    DB_Record.FormatSuffix = input.FormatSuffix;
    DB_Record.FormatVersion = input.FormatVersion;
    DB_Record.ContentType = input.ContentType;
    DB_Record.FormatVersionDescription = input.FormatVersionDescription;
    DB_Record.MIME = input.MIME;
    // DisplayICON gets its own array in the database record. A null icon stays null.
    DB_Record.DisplayICON = input.DisplayICON != null ? (byte[])input.DisplayICON.Clone() : null;
    DB_Record.DisplayOrder = input.DisplayOrder;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // The timestamp is cloned separately from the icon, so the two arrays never alias each other
    // or the input.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Converts a language record. The ISO code, name, suffix and web suffix properties are copied
    /// as given, with no validation or case change.
    /// </summary>
    public static CUF_Codex365Language UpdateCodex365Language_To_CUF(Update_Codex365Language input)
    {
        // LanguageSuffixExtended and LanguageWebSuffix are separate properties, each copied from
        // its namesake.
        return new CUF_Codex365Language
        {
        LanguageId = input.LanguageId,
        LanguageISO = input.LanguageISO,
        LanguageName = input.LanguageName,
        LanguageSuffix = input.LanguageSuffix,
        LanguageSuffixExtended = input.LanguageSuffixExtended,
        LanguageWebSuffix = input.LanguageWebSuffix,
        DisplayOrder = input.DisplayOrder,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365Language_To_CUF, with the same field set.
    /// </summary>
    public static Update_Codex365Language CUFCodex365Language_To_DB(CUF_Codex365Language input)
    {
        // Reverse mapping for language records, property for property with the initializer above.
        var DB_Record = new Update_Codex365Language();
    DB_Record.LanguageId = input.LanguageId;
    DB_Record.LanguageISO = input.LanguageISO;
    DB_Record.LanguageName = input.LanguageName;
    DB_Record.LanguageSuffix = input.LanguageSuffix;
    DB_Record.LanguageSuffixExtended = input.LanguageSuffixExtended;
    DB_Record.LanguageWebSuffix = input.LanguageWebSuffix;
    DB_Record.DisplayOrder = input.DisplayOrder;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Only the timestamp is cloned; the language strings are assigned directly.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // Bookkeeping copy shared by all To_DB methods.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Converts an Update_OfficeApplications record to the singular-named CUF_OfficeApplication.
    /// Like the document format pair, it clones two arrays, DisplayICON and RowTimeStamp. The
    /// remaining properties, including ApplicationVersion and ApplicationPlatform, are assigned
    /// unchanged.
    /// </summary>
    public static CUF_OfficeApplication UpdateOfficeApplications_To_CUF(Update_OfficeApplications input)
    {
        // Properties not listed here keep their CUF_OfficeApplication constructor defaults.
        return new CUF_OfficeApplication
        {
        OfficeId = input.OfficeId,
        ApplicationName = input.ApplicationName,
        ApplicationPlatform = input.ApplicationPlatform,
        ApplicationVersion = input.ApplicationVersion,
        DisplayICON = input.DisplayICON != null ? (byte[])input.DisplayICON.Clone() : null,
        DisplayOrder = input.DisplayOrder,
        Tag = input.Tag,
        UpdateStatus = input.UpdateStatus,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Builds a new Update_OfficeApplications from a CUF_OfficeApplication, copying the same
    /// properties as UpdateOfficeApplications_To_CUF in the same order. Like the other methods, it
    /// throws NullReferenceException if input is null.
    /// </summary>
    public static Update_OfficeApplications CUFOfficeApplication_To_DB(CUF_OfficeApplication input)
    {
        // The database record starts at its constructor defaults before the assignments below.
        var DB_Record = new Update_OfficeApplications();
    DB_Record.OfficeId = input.OfficeId;
    DB_Record.ApplicationName = input.ApplicationName;
    DB_Record.ApplicationPlatform = input.ApplicationPlatform;
    DB_Record.ApplicationVersion = input.ApplicationVersion;
    // The icon bytes are cloned so the returned record owns its own array.
    DB_Record.DisplayICON = input.DisplayICON != null ? (byte[])input.DisplayICON.Clone() : null;
    DB_Record.DisplayOrder = input.DisplayOrder;
    DB_Record.Tag = input.Tag;
    DB_Record.UpdateStatus = input.UpdateStatus;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // The timestamp is cloned in the same way as the icon.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // Bookkeeping properties copied on one line, as elsewhere.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    return DB_Record;
    }


    /// <summary>
    /// Converts a configuration record. Unlike the other kinds, its property set has no
    /// DisplayOrder, Tag or UpdateStatus; it carries UpdateTag and StatusInUpdate instead. Version
    /// and VersionDate are copied as given.
    /// </summary>
    public static CUF_Codex365Configuration UpdateCodex365Configuration_To_CUF(Update_Codex365Configuration input)
    {
        // Behaviour, Configuration, Correction and UpdatePortion are assigned as they stand, so a
        // reference value among them would be shared with the input.
        return new CUF_Codex365Configuration
        {
        Id = input.Id,
        Behaviour = input.Behaviour,
        Configuration = input.Configuration,
        Correction = input.Correction,
        UpdatePortion = input.UpdatePortion,
        StatusInUpdate = input.StatusInUpdate,
        UpdateTag = input.UpdateTag,
        Version = input.Version,
        VersionDate = input.VersionDate,
        Data_Id = input.Data_Id,
        RowAccess = input.RowAccess,
        RowCreationDate = input.RowCreationDate,
        RowModificationDate = input.RowModificationDate,
        RowStatus = input.RowStatus,
        RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null,
        RowVisible = input.RowVisible,
        Update_Data_Id = input.Update_Data_Id, TODO = input.TODO, TODODetail = input.TODODetail, UpdateAccess = input.UpdateAccess, UpdateCreationDate = input.UpdateCreationDate, UpdateLastAccess = input.UpdateLastAccess, UpdateModificationDate = input.UpdateModificationDate, UpdateStatusDate = input.UpdateStatusDate
        };
    }

    /// <summary>
    /// Reverse of UpdateCodex365Configuration_To_CUF, with the same field set.
    /// </summary>
    public static Update_Codex365Configuration CUFCodex365Configuration_To_DB(CUF_Codex365Configuration input)
    {
        // Reverse mapping for configuration records, using the same property set as the
        // initializer above.
        var DB_Record = new Update_Codex365Configuration();
    DB_Record.Id = input.Id;
    DB_Record.Behaviour = input.Behaviour;
    DB_Record.Configuration = input.Configuration;
    DB_Record.Correction = input.Correction;
    DB_Record.UpdatePortion = input.UpdatePortion;
    DB_Record.StatusInUpdate = input.StatusInUpdate;
    DB_Record.UpdateTag = input.UpdateTag;
    DB_Record.Version = input.Version;
    DB_Record.VersionDate = input.VersionDate;
    DB_Record.Data_Id = input.Data_Id;
    DB_Record.RowAccess = input.RowAccess;
    DB_Record.RowCreationDate = input.RowCreationDate;
    DB_Record.RowModificationDate = input.RowModificationDate;
    DB_Record.RowStatus = input.RowStatus;
    // Timestamp cloned, with null preserved.
    DB_Record.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
    DB_Record.RowVisible = input.RowVisible;
    // Bookkeeping copy, matching the last line of the configuration initializer.
    DB_Record.Update_Data_Id = input.Update_Data_Id; DB_Record.TODO = input.TODO; DB_Record.TODODetail = input.TODODetail; DB_Record.UpdateAccess = input.UpdateAccess; DB_Record.UpdateCreationDate = input.UpdateCreationDate; DB_Record.UpdateLastAccess = input.UpdateLastAccess; DB_Record.UpdateModificationDate = input.UpdateModificationDate; DB_Record.UpdateStatusDate = input.UpdateStatusDate;
    // Returns the new configuration record; the CUF input is not modified.
    return DB_Record;
    }
}
