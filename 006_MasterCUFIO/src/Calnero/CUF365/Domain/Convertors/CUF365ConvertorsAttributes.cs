/*
 * Converts document attribute records between the update-side base type and the unified CUF
 * attribute type, in both directions. Each public method first asks a private factory for an empty
 * object of the concrete subtype chosen by an integer attribute code from 0 to 6. It then copies
 * every shared field from the input onto that object and returns it. Attribute_To_CUF needs only
 * the attribute code, while CUFAttribute_To_DB also takes an app code, because each app has its
 * own family of update types. The class keeps no state between calls, so the two methods can be
 * called in any order.
 */
using System;
using Codex365Update.BaseEntities.Main;
using Codex365DbCUF.Main;

namespace Calnero.CUF365.Domain.Convertors
{
    public class CUF365ConvertorsAttributes
    {
        /// <summary>
        /// Maps the attribute code to a new, empty CUF subtype: 0 Author, 1 Type, 2 Subject, 3
        /// Words, 4 Category, 5 Status, 6 Reserved. Negative codes and codes above 6 fall to the
        /// default branch and throw NotImplementedException, so a caller never gets back an object
        /// of the wrong kind.
        /// </summary>
        private static CUF_DocumentAttributeBase FactoryCUFAttribute(int attribute)
        {
            switch (attribute)
            {
                case 0:
                    return new CUF_DocumentAttributeAuthor();
                case 1:
                    return new CUF_DocumentAttributeType();
                case 2:
                    return new CUF_DocumentAttributeSubject();
                case 3:
                    return new CUF_DocumentAttributeWords();
                case 4:
                    return new CUF_DocumentAttributeCategory();
                case 5:
                    return new CUF_DocumentAttributeStatus();
                case 6:
                    return new CUF_DocumentAttributeReserved();
                default:
                    throw new NotImplementedException("No Such Attribute");
            }

        }
        /// <summary>
        /// Builds the CUF subtype for AttributeType and copies 30 fields from input onto it. For
        /// example, AttributeType 2 yields a CUF_DocumentAttributeSubject that carries input's Id,
        /// Caption, Text and the rest. Input itself is not modified. The factory runs before input
        /// is read, so a bad AttributeType throws NotImplementedException even when input is null,
        /// and a null input with a valid code throws NullReferenceException on the first field
        /// read.
        /// </summary>
        public static CUF_DocumentAttributeBase Attribute_To_CUF(Update_DocumentAttributeBaseForUpdate input,
       int AttributeType)

        {
            var newOutput = FactoryCUFAttribute(AttributeType);

            newOutput.Id = input.Id;
            newOutput.DisplayOrder = input.DisplayOrder;
            newOutput.Caption = input.Caption;
            newOutput.Text = input.Text;
            newOutput.Type = input.Type;
            newOutput.Level = input.Level;
            newOutput.Parent = input.Parent;
            newOutput.Linked = input.Linked;
            newOutput.Tag = input.Tag;
            // Image is copied into a new array, so later changes to the bytes of either object do
            // not reach the other. A null Image stays null instead of failing on Clone.
            newOutput.Image = input.Image != null ? ((byte[])input.Image.Clone()) : null;
            newOutput.Links = input.Links;
            newOutput.Data_Id = input.Data_Id;
            newOutput.RowCreationDate = input.RowCreationDate;
            newOutput.RowModificationDate = input.RowModificationDate;
            // RowTimeStamp gets the same null-checked copy as Image, so the returned object owns
            // its own timestamp bytes.
            newOutput.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
            newOutput.RowAccess = input.RowAccess;
            newOutput.RowStatus = input.RowStatus;
            newOutput.RowVisible = input.RowVisible;
            newOutput.Update_Data_Id = input.Update_Data_Id;
            newOutput.TODO = input.TODO;
            newOutput.Correction = input.Correction;
            newOutput.UpdatePortion = input.UpdatePortion;
            newOutput.TODODetail = input.TODODetail;
            newOutput.StatusInUpdate = input.StatusInUpdate;
            newOutput.UpdateStatusDate = input.UpdateStatusDate;
            newOutput.UpdateLastAccess = input.UpdateLastAccess;
            newOutput.UpdateAccess = input.UpdateAccess;
            newOutput.UpdateCreationDate = input.UpdateCreationDate;
            newOutput.UpdateModificationDate = input.UpdateModificationDate;
            newOutput.UpdateTag = input.UpdateTag;

            return newOutput;
        }

        /// <summary>
        /// App codes are 0 for DRADEVO, 1 for CGL and 2 for Codex. Each app uses the same 0 to 6
        /// attribute order as the unified factory, so a code maps to the same attribute in both
        /// directions. An unknown app or attribute throws NotImplementedException.
        /// </summary>
        private static Update_DocumentAttributeBaseForUpdate FactoryAttribute(int app, int attribute)
        {
            // The outer switch picks the app family and the inner switch picks the attribute. An
            // unknown app reaches the outer default and throws with the same message as an unknown
            // attribute, so the message alone does not say which argument was out of range.
            switch (app)
            {
                case 1:
                    switch (attribute)
                    {
                        case 0:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeAuthor();
                        case 1:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeType();
                        case 2:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeSubject();
                        case 3:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeWords();
                        case 4:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeCategory();
                        case 5:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeStatus();
                        case 6:
                            return new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeReserved();
                        default:
                            throw new NotImplementedException("No Such Attribute");
                    }
                case 2:
                    switch (attribute)
                    {
                        case 0:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeAuthor();
                        case 1:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeType();
                        case 2:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeSubject();
                        case 3:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeWords();
                        case 4:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeCategory();
                        case 5:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeStatus();
                        case 6:
                            return new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeReserved();
                        default:
                            throw new NotImplementedException("No Such Attribute");
                    }
                case 0:
                    switch (attribute)
                    {
                        case 0:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor();
                        case 1:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType();
                        case 2:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject();
                        case 3:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords();
                        case 4:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory();
                        case 5:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus();
                        case 6:
                            return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved();
                        default:
                            throw new NotImplementedException("No Such Attribute");
                    }
                default:
                    throw new NotImplementedException("No Such Attribute");
            }

        }
        /// <summary>
        /// Reverses Attribute_To_CUF: the app code chooses the family of update types and
        /// AttributeType chooses the attribute within it. For example, app 1 with AttributeType 5
        /// gives the Status type of the app-1 family. Both codes are checked by the factory before
        /// input is touched, so bad codes throw NotImplementedException even if input is null.
        /// </summary>
        public static Update_DocumentAttributeBaseForUpdate CUFAttribute_To_DB(CUF_DocumentAttributeBase input,
            int app,
            int AttributeType)

        {

            var newOutput = FactoryAttribute(app, AttributeType);

            // These assignments cover the same 30 fields that Attribute_To_CUF copies, only in a
            // different order. A field added to one method must also be added to the other, or a
            // round trip through both will drop it.
            newOutput.Id = input.Id;
            newOutput.Caption = input.Caption;
            newOutput.DisplayOrder = input.DisplayOrder;
            // Image is cloned in the same way as in Attribute_To_CUF, so the returned update
            // object does not share the CUF object's byte array.
            newOutput.Image = input.Image != null ? (byte[])input.Image.Clone() : null;
            newOutput.Level = input.Level;
            newOutput.Linked = input.Linked;
            newOutput.Links = input.Links;
            newOutput.Parent = input.Parent;
            newOutput.Text = input.Text;
            newOutput.Type = input.Type;
            newOutput.RowAccess = input.RowAccess;
            newOutput.RowCreationDate = input.RowCreationDate;
            newOutput.Data_Id = input.Data_Id;
            newOutput.RowModificationDate = input.RowModificationDate;
            newOutput.RowStatus = input.RowStatus;
            // Unlike Image, RowTimeStamp is assigned without cloning. The returned object and
            // input therefore refer to the same array, and a change to its bytes through one is
            // seen through the other.
            newOutput.RowTimeStamp = input.RowTimeStamp;
            newOutput.RowVisible = input.RowVisible;
            newOutput.Tag = input.Tag;
            newOutput.Update_Data_Id = input.Update_Data_Id;
            newOutput.TODO = input.TODO;
            newOutput.TODODetail = input.TODODetail;
            newOutput.UpdateAccess = input.UpdateAccess;
            newOutput.UpdateCreationDate = input.UpdateCreationDate;
            newOutput.UpdateLastAccess = input.UpdateLastAccess;
            newOutput.UpdateModificationDate = input.UpdateModificationDate;
            newOutput.UpdateStatusDate = input.UpdateStatusDate;
            newOutput.StatusInUpdate = input.StatusInUpdate;
            newOutput.UpdatePortion = input.UpdatePortion;
            newOutput.UpdateTag = input.UpdateTag;
            newOutput.Correction = input.Correction;

            return newOutput;
        }
    }

}
