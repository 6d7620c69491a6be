/*
 * Entity Framework Core entity for the table "cuf_version_information", storing a four-part
 * version and an optional tag; callers assign Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Codex365DbCUF.Update
{
    using Microsoft.EntityFrameworkCore;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("cuf_version_information")]
    public class CUF_VersionInformation
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Required]
        public int Major { get; set; }

        [Required]
        public int Minor { get; set; }

        /// <summary>
        /// These are non-nullable ints, so their columns are required even without [Required].
        /// </summary>
        public int Build { get; set; }
        public int Revision { get; set; }

        [StringLength(1024)]
        public string? Tag { get; set; }
    }
}
