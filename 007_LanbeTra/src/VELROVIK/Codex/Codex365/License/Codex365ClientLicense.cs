/*
 * Builds a client license by allocating the arrays VarList_1 to VarList_5 with sixteen entries
 * each and Masters with thirty-two, then filling every slot with a fixed string. The VarList
 * entries are set block by block by index, so slot i of the five VarList arrays is filled
 * together.
 */
using VELROVIK.Codex.Codex365.License;



namespace VELROVIK.Codex.Codex365.License

{
    /// <summary>
    /// The arrays it fills are not declared here and come from Codex365LicenseBase. This subclass
    /// only supplies their sizes and contents.
    /// </summary>
    public class Codex365ClientLicense : Codex365LicenseBase

    {

        /// <summary>
        /// Every slot of all six arrays is assigned, so after construction no entry is null.
        /// Reading index 16 of a VarList array or index 32 of Masters throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Codex365ClientLicense()

        {

            // Allocation must come before the assignments below, which would otherwise throw
            // NullReferenceException. The size 16 must also cover the highest literal index used,
            // 15, or construction throws.
            VarList_1 = new string[16];

            VarList_2 = new string[16];

            VarList_3 = new string[16];

            VarList_4 = new string[16];

            VarList_5 = new string[16];

            // Masters holds twice as many slots as each VarList array and is filled on its own,
            // after all VarList slots.
            Masters = new string[32];





            // Index 0 receives one value in each of the five VarList arrays. Each later block
            // repeats this for the next index, so VarList_1[i] to VarList_5[i] are written side by
            // side.
            VarList_1[0] = "VARLIST1_KEY_00_PLACEHOLDER";

            VarList_2[0] = "VARLIST2_KEY_00_PLACEHOLDER";

            VarList_3[0] = "VARLIST3_KEY_00_PLACEHOLDER";

            VarList_4[0] = "VARLIST4_KEY_00_PLACEHOLDER";

            VarList_5[0] = "VARLIST5_ID_00_PLACEHOLDER";



            // Index 1 follows the same five-array pattern. For example, VarList_3[1] and
            // VarList_5[1] are set in this block, just as VarList_3[0] and VarList_5[0] were
            // above.
            VarList_1[1] = "VARLIST1_KEY_01_PLACEHOLDER";

            VarList_2[1] = "VARLIST2_KEY_01_PLACEHOLDER";

            VarList_3[1] = "VARLIST3_KEY_01_PLACEHOLDER";

            VarList_4[1] = "VARLIST4_KEY_01_PLACEHOLDER";

            VarList_5[1] = "VARLIST5_ID_01_PLACEHOLDER";



            VarList_1[2] = "VARLIST1_KEY_02_PLACEHOLDER";

            VarList_2[2] = "VARLIST2_KEY_02_PLACEHOLDER";

            VarList_3[2] = "VARLIST3_KEY_02_PLACEHOLDER";

            VarList_4[2] = "VARLIST4_KEY_02_PLACEHOLDER";

            VarList_5[2] = "VARLIST5_ID_02_PLACEHOLDER";



            VarList_1[3] = "VARLIST1_KEY_03_PLACEHOLDER";

            VarList_2[3] = "VARLIST2_KEY_03_PLACEHOLDER";

            VarList_3[3] = "VARLIST3_KEY_03_PLACEHOLDER";

            VarList_4[3] = "VARLIST4_KEY_03_PLACEHOLDER";

            VarList_5[3] = "VARLIST5_ID_03_PLACEHOLDER";



            VarList_1[4] = "VARLIST1_KEY_04_PLACEHOLDER";

            VarList_2[4] = "VARLIST2_KEY_04_PLACEHOLDER";

            VarList_3[4] = "VARLIST3_KEY_04_PLACEHOLDER";

            VarList_4[4] = "VARLIST4_KEY_04_PLACEHOLDER";

            VarList_5[4] = "VARLIST5_ID_04_PLACEHOLDER";



            VarList_1[5] = "VARLIST1_KEY_05_PLACEHOLDER";

            VarList_2[5] = "VARLIST2_KEY_05_PLACEHOLDER";

            VarList_3[5] = "VARLIST3_KEY_05_PLACEHOLDER";

            VarList_4[5] = "VARLIST4_KEY_05_PLACEHOLDER";

            VarList_5[5] = "VARLIST5_ID_05_PLACEHOLDER";



            VarList_1[6] = "VARLIST1_KEY_06_PLACEHOLDER";

            VarList_2[6] = "VARLIST2_KEY_06_PLACEHOLDER";

            VarList_3[6] = "VARLIST3_KEY_06_PLACEHOLDER";

            VarList_4[6] = "VARLIST4_KEY_06_PLACEHOLDER";

            VarList_5[6] = "VARLIST5_ID_06_PLACEHOLDER";



            VarList_1[7] = "VARLIST1_KEY_07_PLACEHOLDER";

            VarList_2[7] = "VARLIST2_KEY_07_PLACEHOLDER";

            VarList_3[7] = "VARLIST3_KEY_07_PLACEHOLDER";

            VarList_4[7] = "VARLIST4_KEY_07_PLACEHOLDER";

            VarList_5[7] = "VARLIST5_ID_07_PLACEHOLDER";



            VarList_1[8] = "VARLIST1_KEY_08_PLACEHOLDER";

            VarList_2[8] = "VARLIST2_KEY_08_PLACEHOLDER";

            VarList_3[8] = "VARLIST3_KEY_08_PLACEHOLDER";

            VarList_4[8] = "VARLIST4_KEY_08_PLACEHOLDER";

            VarList_5[8] = "VARLIST5_ID_08_PLACEHOLDER";



            VarList_1[9] = "VARLIST1_KEY_09_PLACEHOLDER";

            VarList_2[9] = "VARLIST2_KEY_09_PLACEHOLDER";

            VarList_3[9] = "VARLIST3_KEY_09_PLACEHOLDER";

            VarList_4[9] = "VARLIST4_KEY_09_PLACEHOLDER";

            VarList_5[9] = "VARLIST5_ID_09_PLACEHOLDER";



            // From index 10 the index in each entry is two digits wide, as before, so the value at
            // slot 10 matches its slot the same way earlier ones do.
            VarList_1[10] = "VARLIST1_KEY_10_PLACEHOLDER";

            VarList_2[10] = "VARLIST2_KEY_10_PLACEHOLDER";

            VarList_3[10] = "VARLIST3_KEY_10_PLACEHOLDER";

            VarList_4[10] = "VARLIST4_KEY_10_PLACEHOLDER";

            VarList_5[10] = "VARLIST5_ID_10_PLACEHOLDER";



            VarList_1[11] = "VARLIST1_KEY_11_PLACEHOLDER";

            VarList_2[11] = "VARLIST2_KEY_11_PLACEHOLDER";

            VarList_3[11] = "VARLIST3_KEY_11_PLACEHOLDER";

            VarList_4[11] = "VARLIST4_KEY_11_PLACEHOLDER";

            VarList_5[11] = "VARLIST5_ID_11_PLACEHOLDER";



            VarList_1[12] = "VARLIST1_KEY_12_PLACEHOLDER";

            VarList_2[12] = "VARLIST2_KEY_12_PLACEHOLDER";

            VarList_3[12] = "VARLIST3_KEY_12_PLACEHOLDER";

            VarList_4[12] = "VARLIST4_KEY_12_PLACEHOLDER";

            VarList_5[12] = "VARLIST5_ID_12_PLACEHOLDER";



            VarList_1[13] = "VARLIST1_KEY_13_PLACEHOLDER";

            VarList_2[13] = "VARLIST2_KEY_13_PLACEHOLDER";

            VarList_3[13] = "VARLIST3_KEY_13_PLACEHOLDER";

            VarList_4[13] = "VARLIST4_KEY_13_PLACEHOLDER";

            VarList_5[13] = "VARLIST5_ID_13_PLACEHOLDER";



            VarList_1[14] = "VARLIST1_KEY_14_PLACEHOLDER";

            VarList_2[14] = "VARLIST2_KEY_14_PLACEHOLDER";

            VarList_3[14] = "VARLIST3_KEY_14_PLACEHOLDER";

            VarList_4[14] = "VARLIST4_KEY_14_PLACEHOLDER";

            VarList_5[14] = "VARLIST5_ID_14_PLACEHOLDER";



            // Index 15 is the last valid slot of the sixteen-entry VarList arrays; a block for
            // index 16 would throw during construction.
            VarList_1[15] = "VARLIST1_KEY_15_PLACEHOLDER";

            VarList_2[15] = "VARLIST2_KEY_15_PLACEHOLDER";

            VarList_3[15] = "VARLIST3_KEY_15_PLACEHOLDER";

            VarList_4[15] = "VARLIST4_KEY_15_PLACEHOLDER";

            VarList_5[15] = "VARLIST5_ID_15_PLACEHOLDER";



            // Masters is filled in plain index order from 0 to 31, and no Masters slot depends on
            // any VarList slot.
            Masters[0] = "MASTER_KEY_00_PLACEHOLDER";

            Masters[1] = "MASTER_KEY_01_PLACEHOLDER";

            Masters[2] = "MASTER_KEY_02_PLACEHOLDER";

            Masters[3] = "MASTER_KEY_03_PLACEHOLDER";

            Masters[4] = "MASTER_KEY_04_PLACEHOLDER";

            Masters[5] = "MASTER_KEY_05_PLACEHOLDER";

            Masters[6] = "MASTER_KEY_06_PLACEHOLDER";

            Masters[7] = "MASTER_KEY_07_PLACEHOLDER";

            Masters[8] = "MASTER_KEY_08_PLACEHOLDER";

            Masters[9] = "MASTER_KEY_09_PLACEHOLDER";

            Masters[10] = "MASTER_KEY_10_PLACEHOLDER";

            Masters[11] = "MASTER_KEY_11_PLACEHOLDER";

            Masters[12] = "MASTER_KEY_12_PLACEHOLDER";

            Masters[13] = "MASTER_KEY_13_PLACEHOLDER";

            Masters[14] = "MASTER_KEY_14_PLACEHOLDER";

            Masters[15] = "MASTER_KEY_15_PLACEHOLDER";

            // Slot 16 here is valid because Masters was allocated with 32 entries, unlike the
            // VarList arrays, where 16 is out of range.
            Masters[16] = "MASTER_KEY_16_PLACEHOLDER";

            Masters[17] = "MASTER_KEY_17_PLACEHOLDER";

            Masters[18] = "MASTER_KEY_18_PLACEHOLDER";

            Masters[19] = "MASTER_KEY_19_PLACEHOLDER";

            Masters[20] = "MASTER_KEY_20_PLACEHOLDER";

            Masters[21] = "MASTER_KEY_21_PLACEHOLDER";

            Masters[22] = "MASTER_KEY_22_PLACEHOLDER";

            Masters[23] = "MASTER_KEY_23_PLACEHOLDER";

            Masters[24] = "MASTER_KEY_24_PLACEHOLDER";

            Masters[25] = "MASTER_KEY_25_PLACEHOLDER";

            Masters[26] = "MASTER_KEY_26_PLACEHOLDER";

            Masters[27] = "MASTER_KEY_27_PLACEHOLDER";

            Masters[28] = "MASTER_KEY_28_PLACEHOLDER";

            Masters[29] = "MASTER_KEY_29_PLACEHOLDER";

            Masters[30] = "MASTER_KEY_30_PLACEHOLDER";

            // Index 31 fills the last slot of Masters, so the whole array is populated once the
            // constructor returns.
            Masters[31] = "MASTER_KEY_31_PLACEHOLDER";

        }

    }



}
