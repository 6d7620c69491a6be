using System;
using System.Collections.Generic;

namespace Codex.Codex365.Models
{
    /// <summary>
    /// An attribute row of the update database: the main attribute item plus its update-tracking
    /// fields.
    /// </summary>
    public class Codex365UpdateAttribureItemModel : Codex365AttribureItemModel
    {
        public Guid Update_Data_Id { get; set; }
        public int TODO { get; set; }
        /// <summary>
        /// Null in these nullable fields means no value was stored, which is distinct from 0 or any
        /// date.
        /// </summary>
        public int? Correction { get; set; }
        public int? UpdatePortion { get; set; }
        public string TODODetail { get; set; }
        public int? StatusInUpdate { get; set; }
        public DateTime? UpdateStatusDate { get; set; }
        public DateTime? UpdateLastAccess { get; set; }
        public int? UpdateAccess { get; set; }
        public DateTime? UpdateModificationDate { get; set; }
        public DateTime? UpdateCreationDate { get; set; }
        public string UpdateTag { get; set; }
    }


    /// <summary>
    /// Every list starts empty, never null, after construction.
    /// </summary>
    public class Codex365UpdateAttributesModel
    {
        /// <summary>
        /// The setters are public, so a caller can still replace a list with null after
        /// construction; the empty default only covers fresh instances.
        /// </summary>
        public List<Codex365UpdateAttribureItemModel> Authors { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Types { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Status { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Subjects { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Words { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Category { get; set; } = new List<Codex365UpdateAttribureItemModel>();
        public List<Codex365UpdateAttribureItemModel> Reserved { get; set; } = new List<Codex365UpdateAttribureItemModel>();
    }


    /// <summary>
    /// Staged document counts of the update database per collection: all rows, and rows to add
    /// (TODO 1), change (0) and delete (-1).
    /// </summary>
    public class Codex365UpdateDatabaseState
    {
        /// <summary>
        /// Each count is 0 until assigned, so a collection that was never counted reads the same as
        /// an empty one.
        /// </summary>
        public int Codex_Document_Quantity { get; set; }
        public int Codex_New_Document_Quantity { get; set; }
        public int Codex_Change_Document_Quantity { get; set; }
        public int Codex_Del_Document_Quantity { get; set; }
        public int CGL_Document_Quantity { get; set; }
        public int CGL_New_Document_Quantity { get; set; }
        public int CGL_Change_Document_Quantity { get; set; }
        public int CGL_Del_Document_Quantity { get; set; }
        public int DRADEVO_Document_Quantity { get; set; }
        public int DRADEVO_New_Document_Quantity { get; set; }
        public int DRADEVO_Change_Document_Quantity { get; set; }
        public int DRADEVO_Del_Document_Quantity { get; set; }

        /// <summary>
        /// The History counts follow the same collection order and the same all, new, change and
        /// delete split as the counts above.
        /// </summary>
        public int Codex_History_Document_Quantity { get; set; }
        public int Codex_History_New_Document_Quantity { get; set; }
        public int Codex_History_Change_Document_Quantity { get; set; }
        public int Codex_History_Del_Document_Quantity { get; set; }
        public int CGL_History_Document_Quantity { get; set; }
        public int CGL_History_New_Document_Quantity { get; set; }
        public int CGL_History_Change_Document_Quantity { get; set; }
        public int CGL_History_Del_Document_Quantity { get; set; }
        public int DRADEVO_History_Document_Quantity { get; set; }
        public int DRADEVO_History_New_Document_Quantity { get; set; }
        public int DRADEVO_History_Change_Document_Quantity { get; set; }
        public int DRADEVO_History_Del_Document_Quantity { get; set; }
    }
}
