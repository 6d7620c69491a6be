/*
 * Defines the data shapes for link lookups: a query read from JSON and two result rows. Every
 * query criterion is nullable, so a field missing from the JSON stays null and is not forced to
 * zero. The extended result repeats the plain result's fields and adds a caption.
 */
using System;
using System.Collections.Generic;

using System.Text.Json.Serialization;

namespace Calnero.Models
{
    public class Codex365LinkQueryModel
    {
        /// <summary>
        /// JsonPropertyName fixes the camel-case wire names, so binding does not depend on the
        /// serializer's naming policy.
        /// </summary>
        [JsonPropertyName("appId")]
        public int? appId { get; set; }
        [JsonPropertyName("indb")]
        public int? indb { get; set; }
        [JsonPropertyName("docId")]
        public int? docId { get; set; }
        [JsonPropertyName("author")]
        public Int32? author { get; set; }

        [JsonPropertyName("type")]
        public Int32? type { get; set; }

        [JsonPropertyName("number")]
        public Int32? number { get; set; }
        [JsonPropertyName("date")]
        public DateTime ? date { get; set; }


        /// <summary>
        /// Any JSON properties that match none of the criteria above are collected here instead of
        /// being dropped.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, object> ExtensionData { get; set; }

    }

    public class Codex365LinkSearchResult
    {
        public Int32 resultsFromDB { get; set; }
        public Int32 ApplicationId { get; set; }
        public Int32 Id { get; set; }
        /// <summary>
        /// The document number is held twice, as a nullable integer and as a string, and the two
        /// are filled independently.
        /// </summary>
        public Int32? DocumentNumber { get; set; }
        public String DocumentNumberStr { get; set; }
        public DateTime? DocumentDate { get; set; }
        public Int32 LanguageId { get; set; }
        public Int32? DocumentAuthorId { get; set; }
        public Int32? DocumentTypeId { get; set; }
        public Int32 DocumentStatus { get; set; }
        public Int32? DocumentStatusId { get; set; }
    }
    /// <summary>
    /// Has the same fields as Codex365LinkSearchResult plus DocumentCaption. The two types do not
    /// inherit from each other, so a field added to one has to be added to the other by hand.
    /// </summary>
    public class Codex365LinkExtendedSearchResult
    {
        public Int32 resultsFromDB { get; set; }
        public Int32 ApplicationId { get; set; }
        public Int32 Id { get; set; }
        public Int32? DocumentNumber { get; set; }
        public String DocumentNumberStr { get; set; }
        public DateTime? DocumentDate { get; set; }
        public Int32 LanguageId { get; set; }
        public Int32? DocumentAuthorId { get; set; }
        public Int32? DocumentTypeId { get; set; }
        public Int32 DocumentStatus { get; set; }
        public Int32? DocumentStatusId { get; set; }
        public string DocumentCaption { get; set; }
    }


}
