/*
 * Keeps settings in a dictionary keyed by record ID, where a negative key marks a setting not yet
 * stored. The dictionary is written back to the system database by inserting those entries and
 * updating the others.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElvaNex
{
    public class OPSettingTools
    {
        #region "Methoden"
        /// <summary>
        /// Replaces the entry whose SettingKey matches, keeping its key (the group is not
        /// compared), or adds a new entry one below the lowest key scanned. With keys 5, -1, -2 and
        /// no match, the new key is -3; with an empty dictionary it is -1.
        /// </summary>
        public static void m_MoveToDictionary(Dictionary<int, ValsaRix.Setting> plst_Setting, string p_SettingGroup, string p_SettingKey, string p_SettingValue)
        {
            int l_ID = 0;
            int l_NewId = 0;

            foreach (KeyValuePair<int, ValsaRix.Setting> tr_Setting in plst_Setting)
            {
                if (tr_Setting.Key < l_NewId)
                {
                    l_NewId = tr_Setting.Key;
                }
                if (tr_Setting.Value.SettingKey == p_SettingKey)
                {
                    l_ID = tr_Setting.Key;
                    break;
                }
            }

            // A key of 0 is treated as no match, so a setting stored under key 0 gets a duplicate
            // under a new negative key.
            if (l_ID != 0)
            {
                plst_Setting.Remove(l_ID);
                l_NewId = l_ID;
            }
            else
            {
                l_NewId--;
            }

            ValsaRix.Setting tr_NewSetting = new ValsaRix.Setting();

            tr_NewSetting.SettingGroup = p_SettingGroup;
            tr_NewSetting.SettingKey = p_SettingKey;
            tr_NewSetting.SettingValue = p_SettingValue;
            
            plst_Setting.Add(l_NewId, tr_NewSetting);
        }

        public static void m_MoveToDictionary(Dictionary<int, ValsaRix.Setting> plst_Setting, string p_SettingGroup, string p_SettingKey, bool p_SettingValue)
        {
            // The bool is stored as Convert.ToString writes it, "True" or "False".
            OPSettingTools.m_MoveToDictionary(plst_Setting, p_SettingGroup, p_SettingKey, Convert.ToString(p_SettingValue));
        }

        public static void m_WriteSetting(Dictionary<int, ValsaRix.Setting> plst_Setting)
        {
            foreach (KeyValuePair<int, ValsaRix.Setting> i_Setting in plst_Setting)
            {
                ValsaRix.Setting tr_Setting;
                // Negative keys are inserted as new rows. A zero or positive key updates the row,
                // after the setting's ID is set to that key.
                if (i_Setting.Key < 0)
                {
                    ValsaRix.OP_Data.Insert("Setting", i_Setting.Value, ValsaRix.OP_Data.ConnOP_System);
                }
                else
                {
                    tr_Setting = i_Setting.Value;
                    tr_Setting.ID = i_Setting.Key;
                    ValsaRix.OP_Data.Update("Setting", tr_Setting, ValsaRix.OP_Data.ConnOP_System);
                }
            }
        }
        #endregion
    }
}
