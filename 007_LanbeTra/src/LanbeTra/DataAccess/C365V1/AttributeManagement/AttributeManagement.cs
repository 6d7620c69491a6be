/*
 * Converts document attribute data into Update_DocumentAttributeBaseForUpdate entities and keeps
 * the database settings given at construction. Two paths build a fresh entity. One starts from an
 * update item model that carries both the base row fields and the update tracking fields. The
 * other starts from a main attribute row that carries only the base fields, so its tracking fields
 * keep their defaults. A third path writes a model onto an existing record in place, keeping its
 * Id but giving it a new Data_Id and a fresh modification time.
 */
using Codex.Codex365.Models;
using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using System;

namespace LanbeTra.DataAccess.C365V1.AttributeManagement
{
    public partial class AttributeManagement
    {

        #region Constructor
        private Calnero.Database.Codex365MainDBSettings _dbConfiguration;
        public AttributeManagement(Calnero.Database.Codex365MainDBSettings dbConfiguration)
        {
            _dbConfiguration = dbConfiguration;
        }
        #endregion

        #region Data Mapping Methods

        /// <summary>
        /// Copies every field one to one, Id included, so the entity describes the same row as the
        /// model. The Image and RowTimeStamp arrays are cloned, so later changes to the model's
        /// buffers do not reach the entity, and a null array stays null.
        /// </summary>
        private Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate FromCodex365UpdateAttribureItemModel(Codex.Codex365.Models.Codex365UpdateAttribureItemModel data)
        {
            return new Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate()
            {
                // MainDocumentAttributeBase base class fields
                Id = data.Id,
                DisplayOrder = data.DisplayOrder,
                Caption = data.Caption,
                Text = data.Text,
                Type = data.Type,
                Level = data.Level,
                Parent = data.Parent,
                Linked = data.Linked,
                Tag = data.Tag,
                Image = data.Image is null ? null : (byte[])data.Image.Clone(),
                Links = data.Links,
                Data_Id = data.Data_Id,
                RowCreationDate = data.RowCreationDate,
                RowModificationDate = data.RowModificationDate,
                RowTimeStamp = data.RowTimeStamp is null ? null : (byte[])data.RowTimeStamp.Clone(),
                RowAccess = data.RowAccess,
                RowStatus = data.RowStatus,
                RowVisible = data.RowVisible,

                // Update_DocumentAttributeBaseForUpdate update tracking fields
                Update_Data_Id = data.Update_Data_Id,
                TODO = data.TODO,
                Correction = data.Correction,
                UpdatePortion = data.UpdatePortion,
                TODODetail = data.TODODetail,
                StatusInUpdate = data.StatusInUpdate,
                UpdateStatusDate = data.UpdateStatusDate,
                UpdateLastAccess = data.UpdateLastAccess,
                UpdateAccess = data.UpdateAccess,
                UpdateModificationDate = data.UpdateModificationDate,
                UpdateCreationDate = data.UpdateCreationDate,
                UpdateTag = data.UpdateTag
            };
        }

        private Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate FromMainDocumentAttributeBase(Codex365Db.BaseEntities.Main.MainDocumentAttributeBase data)
        {
            return new Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate
            {
                // MainDocumentAttributeBase base class fields
                Id = data.Id,
                DisplayOrder = data.DisplayOrder,
                Caption = data.Caption,
                Text = data.Text,
                Type = data.Type,
                Level = data.Level,
                Parent = data.Parent,
                Linked = data.Linked,
                Tag = data.Tag,
                Image = data.Image is null ? null : (byte[])data.Image.Clone(),
                Links = data.Links,
                Data_Id = data.Data_Id,
                RowCreationDate = data.RowCreationDate,
                RowModificationDate = data.RowModificationDate,
                RowTimeStamp = data.RowTimeStamp is null ? null : (byte[])data.RowTimeStamp.Clone(),
                RowAccess = data.RowAccess,
                RowStatus = data.RowStatus,
                RowVisible = data.RowVisible
            };
        }

        /// <summary>
        /// Overwrites an existing record from the model while leaving record.Id untouched, so the
        /// record keeps its own key.
        /// </summary>
        private void CopyRecordData(Codex.Codex365.Models.Codex365UpdateAttribureItemModel model, ref Codex365Update.BaseEntities.Main.Update_DocumentAttributeBaseForUpdate record)
        {
            // Each call draws a new Guid, so two calls with the same model give the record
            // different Data_Id values.
            Guid modelData_id = Guid.NewGuid();
            record.DisplayOrder = model.DisplayOrder;
            record.Caption = model.Caption;
            record.Text = model.Text;
            record.Type = model.Type;
            record.Level = model.Level;
            record.Parent = model.Parent;
            record.Linked = model.Linked;
            record.Tag = model.Tag;
            record.Image = model.Image is null ? null : (byte[])model.Image.Clone();
            record.Links = model.Links;
            // The model's Data_Id is moved into Update_Data_Id further down. For a model with
            // Data_Id X, the record ends with Update_Data_Id X and Data_Id set to the new Guid.
            record.Data_Id = modelData_id;
            record.RowCreationDate = model.RowCreationDate;
            // The modification time comes from the local clock, not from the model, so
            // model.RowModificationDate is ignored.
            record.RowModificationDate = DateTime.Now;
            record.RowTimeStamp = model.RowTimeStamp is null ? null : (byte[])model.RowTimeStamp.Clone();
            record.RowAccess = model.RowAccess;
            record.RowStatus = model.RowStatus;
            record.RowVisible = model.RowVisible;
            record.Update_Data_Id = model.Data_Id;
            record.TODO = 0;        // Reset TODO status
            record.Correction = model.Correction;
            record.UpdatePortion = model.UpdatePortion;
            record.TODODetail = model.TODODetail;
            record.StatusInUpdate = model.StatusInUpdate;
            record.UpdateStatusDate = model.UpdateStatusDate;
            record.UpdateLastAccess = model.UpdateLastAccess;
            record.UpdateAccess = model.UpdateAccess;
            record.UpdateModificationDate = model.UpdateModificationDate;
            record.UpdateCreationDate = model.UpdateCreationDate;
            record.UpdateTag = model.UpdateTag;
        }
        #endregion

    }
}
