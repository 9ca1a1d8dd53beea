/*
 * Holds the achievement settings from a server JSON object in one shared instance and answers
 * lookups by achievement id or by group. InitFromJSON empties both maps, reads the enable flag,
 * and fills the id map from "achievement_info". It then rebuilds the group map from the id map,
 * keeping each group's list in ascending level order. GetAchievementGroupInfos returns the map
 * itself, not a copy.
 */
using System.Collections.Generic;

namespace StarChef
{
    internal class SCGameCenterConfig
    {
        //Dictoinary containing all the achievement info based on the achievement id.
        private Dictionary<string, SCAchievementInfo> mAchievementInfos;
        private Dictionary<int, List<SCAchievementInfo>> mAchievementGroupInfos;
        /// <summary>
        /// Starts true in the constructor, but a load without "enable_gamecenter" sets it to false.
        /// The value read before the first load can therefore differ from the value after a load
        /// that omits the key.
        /// </summary>
        private bool mIsGameCenterEnabled;

        private SCGameCenterConfig()
        {
            mAchievementInfos = new Dictionary<string, SCAchievementInfo>();
            mAchievementGroupInfos = new Dictionary<int, List<SCAchievementInfo>>();
            mIsGameCenterEnabled = true;
        }

        public static SCGameCenterConfig Instance
        {
            get { return instance; }
        }

        public bool IsGameCenterEnabledInOurServer()
        {
            return mIsGameCenterEnabled;
        }

        public Dictionary<int, List<SCAchievementInfo>> GetAchievementGroupInfos()
        {
            return mAchievementGroupInfos;
        }

        ~SCGameCenterConfig()
        {
            mAchievementInfos.Clear();
        }

        public void DeleteInstance()
        {
            mAchievementInfos.Clear();
            mAchievementGroupInfos.Clear();
        }

        public void InitFromJSON(Dictionary<string, object> inJsonValue)
        {
            if (inJsonValue != null)
            {
                //Delete the instance to over write the old game center values
                DeleteInstance();

                //For backwards compatibility - disable Game Center if this flag is not present in the JSON.
                mIsGameCenterEnabled = false;

                if (inJsonValue.ContainsKey("enable_gamecenter"))
                {
                    // Convert.ToBoolean accepts a JSON bool, a "true" or "false" string in any
                    // letter case, or a number, where any non-zero value gives true.
                    mIsGameCenterEnabled = System.Convert.ToBoolean(inJsonValue["enable_gamecenter"]);
                }


                // The key must be present and hold a JSON array; otherwise the indexer or the
                // Count call below throws.
                List<object> lAchievementInfoJsonObjects = inJsonValue["achievement_info"] as List<object>;

                for (int i = 0; i < lAchievementInfoJsonObjects.Count; i++)
                {
                    SCAchievementInfo achievementInfo = new SCAchievementInfo();
                    achievementInfo.LoadFromJson(lAchievementInfoJsonObjects[i] as Dictionary<string, object>);
                    // Ids must be unique across the list. Dictionary.Add throws ArgumentException
                    // on a repeated id, leaving earlier entries added and the group map not
                    // rebuilt.
                    mAchievementInfos.Add(achievementInfo.GetId(), achievementInfo);
                }

                mAchievementGroupInfos.Clear();
                foreach (KeyValuePair<string, SCAchievementInfo> achievement in mAchievementInfos)
                {
                    SCAchievementInfo info = achievement.Value;
                    int index = 0;
                    if (info != null)
                    {
                        List<SCAchievementInfo> achievements = new List<SCAchievementInfo>();
                        if (mAchievementGroupInfos.ContainsKey(info.GetGroupId()))
                        {
                            achievements = mAchievementGroupInfos[info.GetGroupId()];
                            // Insertion sort by level: the scan stops at the first entry whose
                            // level is greater than or equal to the new one, so an equal level
                            // goes in front of existing ones. Example: a group with levels [1, 3]
                            // and a new level 2 stops at index 1, giving [1, 2, 3]; a new level 5
                            // runs to index 2 and is appended.
                            for (; index < achievements.Count; index++)
                            {
                                if (achievements[index].GetLevelId() >= info.GetLevelId())
                                {
                                    break;
                                }
                            }
                        }
                        achievements.Insert(index, info);
                        mAchievementGroupInfos[info.GetGroupId()] = achievements;
                    }
                }
            }
        }

        public SCAchievementInfo GetAchievementInfoWithId(string inId)
        {
            SCAchievementInfo foundInfo = null;
            if (mAchievementInfos.ContainsKey(inId))
            {
                foundInfo = (mAchievementInfos[inId]);
            }
            return foundInfo;
        }

        public List<SCAchievementInfo> GetAchievementInfos(int inGroupID)
        {
            List<SCAchievementInfo> achievementsInfos = null;
            if (mAchievementGroupInfos.ContainsKey(inGroupID))
            {
                achievementsInfos = mAchievementGroupInfos[inGroupID];
            }
            return achievementsInfos;
        }

        //Note:Function responsible for maintaining a loop if the item is present
        public int GetGroupIdAtIndex(int inIndex)
        {
            // Walks the group map in its enumeration order, which Dictionary does not promise to
            // match insertion order, and returns the key at position inIndex. A negative index, or
            // one not below the group count, returns -1; with 3 groups, index 3 gives -1.
            int groupId = -1;
            int index = 0;
            foreach (KeyValuePair<int, List<SCAchievementInfo>> achievementGroupInfo in mAchievementGroupInfos)
            {
                if (index == inIndex)
                {
                    groupId = achievementGroupInfo.Key;
                    break;
                }

                index++;
            }

            return groupId;
        }

        /// <summary>
        /// Built by the static initializer before Instance is first read; the private constructor
        /// keeps this the only instance.
        /// </summary>
        private static readonly SCGameCenterConfig instance = new SCGameCenterConfig();
    }
}
