namespace VELROVIK.Codex.Codex365.License
{
    /// <summary>
    /// A licence table: five parallel lists (one row per index) and the Masters list.
    /// </summary>
    public class Codex365LicenseBase
    {
        public string[] VarList_1;
        public string[] VarList_2;
        public string[] VarList_3;
        public string[] VarList_4;
        public string[] VarList_5;
        public string[] Masters;

        /// <summary>
        /// Fills the five lists and Masters with placeholder entries that no file digest can equal.
        /// </summary>
        protected void FillPlaceholders(string table)
        {
            VarList_1 = new string[16];
            VarList_2 = new string[16];
            VarList_3 = new string[16];
            VarList_4 = new string[16];
            VarList_5 = new string[16];
            Masters = new string[32];
            for (int i = 0; i < 16; i++)
            {
                VarList_1[i] = $"{table}_VARLIST1_KEY_{i:00}_PLACEHOLDER";
                VarList_2[i] = $"{table}_VARLIST2_KEY_{i:00}_PLACEHOLDER";
                VarList_3[i] = $"{table}_VARLIST3_KEY_{i:00}_PLACEHOLDER";
                VarList_4[i] = $"{table}_VARLIST4_KEY_{i:00}_PLACEHOLDER";
                VarList_5[i] = $"{table}_VARLIST5_ID_{i:00}_PLACEHOLDER";
            }
            for (int i = 0; i < 32; i++)
                Masters[i] = $"{table}_MASTER_{i:00}_PLACEHOLDER";
        }
    }
}
