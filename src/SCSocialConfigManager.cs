/*
 * Loads social gifting settings from server JSON into one shared instance: per-user limits, a list
 * of bot timings tied to player levels, and a list of random gift definitions. InitFromJSON clears
 * the lists and refills them from "friend_info", "bot_info" and "rand_gft_infs", each of which is
 * optional. The user getters return the stored friend values. Each bot getter asks
 * SCUserDetailsManager for the current level and picks the matching bot entry. Until the first
 * load, the friend values read as zero and every bot getter returns 0.0.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Per-user gift settings. One copy lives inside SCSocialConfigManager and is overwritten field by
/// field on each load that has "friend_info".
/// </summary>
public struct SCSocialFriendInfo
{
    public double mReloadTimeForGiftSentByUser;
    public double mReloadTimeForRequestSentByUser;
    public int mMaxGiftToFriendsPerDay;
    public int mGiftAmountValue;
    public int mFacebookLoginBonus;
}

/// <summary>
/// Timings that apply from mLevelNumber upward; the manager picks one entry for the player's
/// current level.
/// </summary>
public struct SCSocialBotInfo
{
    public uint mLevelNumber;
    public double mReloadTimeForGiftSentByBot;
    public double mReloadTimeForRequestSentByBot;
    public double mTimestampToRemoveRequestAcceptedByBot;
    public double mTimestampToRemoveGiftSentByBot;
    public double mTimestampToRemoveRequestSentByBot;
    public double mResponseTimeForUserRequest;
}

namespace StarChef
{
    public class SCSocialConfigManager
    {
        protected SCSocialFriendInfo mSocialFriendInfo;
        /// <summary>
        /// Kept in JSON order. The bot getters scan it from the end, so they expect entries in
        /// ascending mLevelNumber.
        /// </summary>
        protected List<SCSocialBotInfo> mSocialBotInfo;
        protected List<SCSocialGiftInfo> mRandomGiftInfos;
        public SCSocialConfigManager()
        {
            // These two assignments are undone by the new SCSocialFriendInfo below, so every
            // friend field starts at zero.
            mSocialFriendInfo.mReloadTimeForGiftSentByUser = 0.0;
            mSocialFriendInfo.mReloadTimeForRequestSentByUser = 0.0;
            mSocialBotInfo = new List<SCSocialBotInfo>();
            mSocialFriendInfo = new SCSocialFriendInfo();
            mRandomGiftInfos = new List<SCSocialGiftInfo>();
        }

        ~SCSocialConfigManager()
        {
            mSocialBotInfo.Clear();
            mRandomGiftInfos.Clear();
        }


        /// <summary>
        /// Built by the static initializer; the constructor is public, so other instances can exist
        /// beside this one.
        /// </summary>
        public static SCSocialConfigManager Instance
        {
            get { return instance; }
        }

        public List<SCSocialGiftInfo> GetRandomGiftInfos()
        {
            return mRandomGiftInfos;
        }

        public void DeleteInstance()
        {
            mSocialBotInfo.Clear();
            mRandomGiftInfos.Clear();
        }

        public void InitFromJSON(Dictionary<string, object> inJsonValue)
        {
            if (inJsonValue != null)
            {
                // Empties the bot and gift lists but not mSocialFriendInfo, so a load without
                // "friend_info" keeps the previous friend values.
                DeleteInstance();

                if (inJsonValue.ContainsKey("friend_info"))
                {
                    Dictionary<string, object> lFriendInfo = inJsonValue["friend_info"] as Dictionary<string, object>;
                    // Defaults for keys the object lacks: no reload times, 4 gifts a day, a gift
                    // value of 1 and a login bonus of 1. They apply only when "friend_info" itself
                    // is present.
                    mSocialFriendInfo.mReloadTimeForGiftSentByUser = 0.0;
                    mSocialFriendInfo.mReloadTimeForRequestSentByUser = 0.0;
                    mSocialFriendInfo.mMaxGiftToFriendsPerDay = 4;
                    mSocialFriendInfo.mGiftAmountValue = 1;
                    mSocialFriendInfo.mFacebookLoginBonus = 1;

                    if (lFriendInfo.ContainsKey("reload_time_to_send_gift"))
                    {
                        mSocialFriendInfo.mReloadTimeForGiftSentByUser = Convert.ToDouble(lFriendInfo["reload_time_to_send_gift"]);
                    }

                    if (lFriendInfo.ContainsKey("reload_time_to_request_gift"))
                    {
                        mSocialFriendInfo.mReloadTimeForRequestSentByUser = Convert.ToDouble(lFriendInfo["reload_time_to_request_gift"]);
                    }

                    if (lFriendInfo.ContainsKey("max_gift_to_friends_per_day"))
                    {
                        mSocialFriendInfo.mMaxGiftToFriendsPerDay = Convert.ToInt32(lFriendInfo["max_gift_to_friends_per_day"]);
                    }

                    if (lFriendInfo.ContainsKey("gift_value"))
                    {
                        mSocialFriendInfo.mGiftAmountValue = Convert.ToInt32(lFriendInfo["gift_value"]);
                    }

                    if (lFriendInfo.ContainsKey("facebook_login_bonus"))
                    {
                        mSocialFriendInfo.mFacebookLoginBonus = Convert.ToInt32(lFriendInfo["facebook_login_bonus"]);
                    }
                }

                if (inJsonValue.ContainsKey("bot_info"))
                {
                    // "bot_info" must hold a list of objects; a key missing from an entry leaves
                    // that field at 0.
                    List<object> lBotInfos = inJsonValue["bot_info"] as List<object>;
                    for (int i = 0; i < lBotInfos.Count; i++)
                    {
                        SCSocialBotInfo lSocialBotInfo;
                        lSocialBotInfo = new SCSocialBotInfo();
                        Dictionary<string, object> lBotInfo = lBotInfos[i] as Dictionary<string, object>;
                        lSocialBotInfo.mLevelNumber = 0;
                        lSocialBotInfo.mReloadTimeForGiftSentByBot = 0.0;
                        lSocialBotInfo.mReloadTimeForRequestSentByBot = 0.0;
                        lSocialBotInfo.mTimestampToRemoveRequestAcceptedByBot = 0.0;
                        lSocialBotInfo.mTimestampToRemoveGiftSentByBot = 0.0;
                        lSocialBotInfo.mTimestampToRemoveRequestSentByBot = 0.0;
                        lSocialBotInfo.mResponseTimeForUserRequest = 0.0;


                        if (lBotInfo.ContainsKey("level_number"))
                        {
                            // A negative level wraps when cast to uint, so -1 becomes 4294967295
                            // and that entry matches no real level.
                            lSocialBotInfo.mLevelNumber = (uint)Convert.ToInt32(lBotInfo["level_number"]);
                        }

                        if (lBotInfo.ContainsKey("reload_time_to_send_gift"))
                        {
                            lSocialBotInfo.mReloadTimeForGiftSentByBot = Convert.ToDouble(lBotInfo["reload_time_to_send_gift"]);
                        }

                        if (lBotInfo.ContainsKey("reload_time_to_request_gift"))
                        {
                            lSocialBotInfo.mReloadTimeForRequestSentByBot = Convert.ToDouble(lBotInfo["reload_time_to_request_gift"]);
                        }

                        if (lBotInfo.ContainsKey("time_stamp_to_remove_accepted_request"))
                        {
                            lSocialBotInfo.mTimestampToRemoveRequestAcceptedByBot = Convert.ToDouble(lBotInfo["time_stamp_to_remove_accepted_request"]);
                        }

                        if (lBotInfo.ContainsKey("time_stamp_to_remove_sent_gift"))
                        {
                            lSocialBotInfo.mTimestampToRemoveGiftSentByBot = Convert.ToDouble(lBotInfo["time_stamp_to_remove_sent_gift"]);
                        }

                        if (lBotInfo.ContainsKey("time_stamp_to_remove_sent_request"))
                        {
                            lSocialBotInfo.mTimestampToRemoveRequestSentByBot = Convert.ToDouble(lBotInfo["time_stamp_to_remove_sent_request"]);
                        }

                        if (lBotInfo.ContainsKey("response_time_for_user_request"))
                        {
                            lSocialBotInfo.mResponseTimeForUserRequest = Convert.ToDouble(lBotInfo["response_time_for_user_request"]);
                        }
                        mSocialBotInfo.Add(lSocialBotInfo);
                    }
                }

                // A fresh list replaces the one DeleteInstance just cleared. A list obtained
                // earlier from GetRandomGiftInfos stays empty rather than showing the new gifts.
                mRandomGiftInfos = new List<SCSocialGiftInfo>();
                if (inJsonValue.ContainsKey("rand_gft_infs"))
                {
                    List<object> lRandomGiftInfosJson = inJsonValue["rand_gft_infs"] as List<object>;
                    for (int i = 0; i < lRandomGiftInfosJson.Count; i++)
                    {
                        SCSocialGiftInfo lRandomFriendSentGift = new SCSocialGiftInfo();
                        lRandomFriendSentGift.LoadFromJson(lRandomGiftInfosJson[i] as Dictionary<string, object>);
                        mRandomGiftInfos.Add(lRandomFriendSentGift);
                    }
                }
            }
        }

        public double GetReloadTimeForGiftSentByUser()
        {
            return mSocialFriendInfo.mReloadTimeForGiftSentByUser;
        }

        public double GetReloadTimeForRequestSentByUser()
        {
            return mSocialFriendInfo.mReloadTimeForRequestSentByUser;
        }

        /// <summary>
        /// Scans from the last entry back and takes the first whose level is at or below the
        /// player's current level, returning 0.0 when none qualifies. Example: with entries for
        /// levels 1, 10 and 20, a player at level 15 skips 20 and uses the level-10 entry; a player
        /// at level 0 gets 0.0. The other bot getters pick their entry the same way.
        /// </summary>
        public double GetReloadTimeForGiftSentByBot()
        {
            double lReloadTime = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lReloadTime = mSocialBotInfo[i].mReloadTimeForGiftSentByBot;
                    break;
                }
            }
            return lReloadTime;
        }

        public int GetMaxGiftToFriendsPerDay()
        {
            return mSocialFriendInfo.mMaxGiftToFriendsPerDay;
        }

        public int GetGiftAmountValue()
        {
            return mSocialFriendInfo.mGiftAmountValue;
        }

        public int GetFacebookLoginBonus()
        {
            return mSocialFriendInfo.mFacebookLoginBonus;
        }

        public double GetReloadTimeForRequestSentByBot()
        {
            double lReloadTime = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lReloadTime = mSocialBotInfo[i].mReloadTimeForRequestSentByBot;
                    break;
                }
            }
            return lReloadTime;
        }

        /// <summary>
        /// If the JSON list is not in ascending level order, the entry chosen is the last-listed
        /// one at or below the current level, which is not necessarily the highest such level.
        /// </summary>
        public double GetTimestampToRemoveRequestAcceptedByBot()
        {
            double lValue = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lValue = mSocialBotInfo[i].mTimestampToRemoveRequestAcceptedByBot;
                    break;
                }
            }
            return lValue;
        }

        public double GetTimestampToRemoveGiftSentByBot()
        {
            double lValue = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lValue = mSocialBotInfo[i].mTimestampToRemoveGiftSentByBot;
                    break;
                }
            }
            return lValue;
        }

        public double GetTimestampToRemoveRequestSentByBot()
        {
            double lValue = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lValue = mSocialBotInfo[i].mTimestampToRemoveRequestSentByBot;
                    break;
                }
            }
            return lValue;
        }

        /// <summary>
        /// Returns 0.0 both when no entry matches and when the matching entry omitted the key, so
        /// callers cannot tell the two cases apart.
        /// </summary>
        public double GetResponseTimeForUserRequest()
        {
            double lValue = 0.0;
            for (int i = mSocialBotInfo.Count - 1; i >= 0; i--)
            {
                uint lCurrentLevelNumber = SCUserDetailsManager.Instance.GetCurrentLevelNumber();
                if (lCurrentLevelNumber >= mSocialBotInfo[i].mLevelNumber)
                {
                    lValue = mSocialBotInfo[i].mResponseTimeForUserRequest;
                    break;
                }
            }
            return lValue;
        }
        //Singleton stuff
        static readonly SCSocialConfigManager instance = new SCSocialConfigManager();

        /// <summary>
        /// Where a gift item comes from ("type" of a random gift's item).
        /// </summary>
        public enum GiftSourceConstants
        {
            eGift_CommunityChest = 1
        }
    }
}
