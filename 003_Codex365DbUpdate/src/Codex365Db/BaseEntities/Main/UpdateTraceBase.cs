/*
 * Entity base for update records, with a caller-assigned key, an optional second update id, dates
 * and a quantity, then shared row bookkeeping columns numbered from Order 1000 so they keep a
 * fixed relative order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365Db.BaseEntities.Main;

public class UpdateTraceBase
{
    /// <summary>
    /// With DatabaseGeneratedOption.None, the database does not generate the key, so each insert
    /// must set a fresh UpdateId itself.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public Guid UpdateId { get; set; }

    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public Guid? RunOnUpdateId { get; set; }

    public DateTime UpdateDate { get; set; }
    public DateTime? UpdateDate2 { get; set; }

    public int RequredQuanity { get; set; }

    #region static values

    // ---------------------------
    // (1000 - ...)
    // ---------------------------

    [Column("data_id", Order = 1000)]
    public Guid Data_Id { get; set; }

    // ---------------------------------
    // (1001 - ...)
    // ---------------------------------

    [Column(Order = 1001)]
    public DateTime RowCreationDate { get; set; }
    [Column(Order = 1002)]
    public DateTime RowModificationDate { get; set; }

    /// <summary>
    /// Timestamp makes this a concurrency token, so EF Core compares it on update and delete and
    /// throws when the stored value differs.
    /// </summary>
    [Column(Order = 1003)]
    [Timestamp]
    public byte[]? RowTimeStamp { get; set; }

    // --------------
    // (1010 - ... )
    // --------------

    [Column(Order = 1010)]
    public int RowAccess { get; set; }
    [Column(Order = 1011)]
    public int RowStatus { get; set; }
    [Column(Order = 1012)]
    public int RowVisible { get; set; }

    #endregion

}
