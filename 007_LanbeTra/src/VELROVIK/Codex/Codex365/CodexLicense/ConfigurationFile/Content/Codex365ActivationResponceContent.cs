
/*
 * Models the server's activation or validation reply and turns it into one string for signing or
 * for checking a signature. ToSignatureString joins the fields in a fixed order with no
 * separators. Nullable fields are skipped when they have no value, and dates use the "s" format.
 * singanture_id and singanture are not part of the string.
 */
using System;


using System.Text;



namespace VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content
{
    public class Codex365ActivationResponceContent
    {
        #pragma warning disable IDE1006 // do not want to change on this version
        public int response_status { get; set; }
        public string codex365_key { get; set; }
        public int key_status { get; set; }
        public string message_forkey { get; set; }
        public string codex365_machineId1 { get; set; }
        public string codex365_machineId2 { get; set; }
        public string codex365_machineId3 { get; set; }
        public DateTime? key_activated_date { get; set; }
        public DateTime? key_last_validation_date { get; set; }
        public int? key_validation_period { get; set; }
        public int? activation_count { get; set; }
        public int? vaidation_count { get; set; }
        public int? offlie_rights { get; set; }
        public DateTime? signature_timestamp { get; set; }
        public string singanture_id { get; set; }     
        public string singanture { get; set; }
        #pragma warning restore IDE1006



        /// <summary>
        /// With true, signature_timestamp is overwritten with the current UTC time before it is
        /// appended, and the object keeps that value. With false, the stored timestamp is used,
        /// which lets a second party rebuild the same string from a received reply.
        /// </summary>
        public string ToSignatureString( bool generateTimestamp = false)
        {
            System.Text.StringBuilder strcompete = new System.Text.StringBuilder() ;



            // The order of the Append calls below is part of the result: swapping two fields
            // changes the string, and any signature over it will no longer match.
            strcompete.Append(response_status.ToString());

            strcompete.Append(codex365_key);

            strcompete.Append(key_status.ToString());

            // A null string property appends nothing, so null and an empty string give the same
            // output.
            strcompete.Append(message_forkey);
            strcompete.Append(codex365_machineId1);
            strcompete.Append(codex365_machineId2);
            strcompete.Append(codex365_machineId3);

            if (key_activated_date.HasValue)
            {
                // The "s" format gives the culture-independent pattern yyyy-MM-ddTHH:mm:ss,
                // without fractional seconds or offset, so two DateTimes that differ only in
                // milliseconds produce the same text.
                strcompete.Append(key_activated_date.Value.ToString("s"));
            }

            if (key_last_validation_date.HasValue)
            {
                strcompete.Append(key_last_validation_date.Value.ToString("s"));
            }

            // A missing optional number adds nothing, not a marker. For example, a null
            // activation_count followed by a vaidation_count of 5 gives the same text as a count
            // of 5 in the earlier slot.
            if (key_validation_period.HasValue)
            {
                strcompete.Append(key_validation_period.Value.ToString());
            }

            if (activation_count.HasValue)
            {
                strcompete.Append(activation_count.Value.ToString());
            }

            if (vaidation_count.HasValue)
            {
                strcompete.Append(vaidation_count.Value.ToString());
            }

            if (offlie_rights.HasValue)
            {
                strcompete.Append(offlie_rights.Value.ToString());
            }


            if (generateTimestamp)
            {
                signature_timestamp = DateTime.UtcNow;
            }



            if (signature_timestamp.HasValue)
            {
                strcompete.Append(signature_timestamp.Value.ToString("s"));
            }


            return strcompete.ToString();


        }
    }

}
