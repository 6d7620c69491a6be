/*
 * Entity Framework Core entity for the table "update_infrormation", holding update and run-on
 * identifiers, two required database state timestamps, optional configuration and behaviour text,
 * and a block of row bookkeeping columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Codex365DbCUF.Update
{
    [Table("update_infrormation")]
    public class CUF_UpdateInformation
    {
        /// <summary>
        /// The database does not generate this key, so each insert must supply a unique Id itself.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id{ get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid CodexUpdateId{ get; set; }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Guid? RunOnCodexUpdateId{ get; set; }

        public int? RunOnDbDocumentQuantity { get; set; }

        // DateTime Value of Local Database
        [Required]
        public DateTime DbState { get; set; }


        // DateTime Value of Local Database
        [Required]
        public DateTime DbState2 { get; set; }

        public string? Configuration { get; set; }

        public string? Behaviour { get; set; }

        /// <summary>
        /// Column orders from 1000 upward place these row bookkeeping columns after the entity's
        /// own columns when the table is created.
        /// </summary>
        [Column("data_id", Order = 1000)]
        public Guid Data_Id { get; set; }

        [Column(Order = 1001)]
        public DateTime RowCreationDate { get; set; }

        [Column(Order = 1002)]
        public DateTime RowModificationDate {get; set;}

        /// <summary>
        /// With [Timestamp], EF Core checks this concurrency token on update and delete, so a stale
        /// value makes SaveChanges throw DbUpdateConcurrencyException.
        /// </summary>
        [Column(Order = 1003)]
        [Timestamp]
        public byte[]? RowTimeStamp { get; set; }

        [Column(Order = 1010)]
        public int RowAccess { get; set; }

        [Column(Order = 1011)]
        public int RowStatus { get; set; }

        [Column(Order = 1012)]
        public int RowVisible { get; set; }
    }
}
