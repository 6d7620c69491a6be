/*
 * Declares a convertor class for history attachments with no members and no conversion code.
 */
namespace Calnero.CUF365.Domain.Convertors
{

    public class CUF365ConvertorsHistoryAttachmentDocument
    {
    }

}
