/*
 * Keeps the game's config files on the device in step with a server and loads them into the
 * per-feature config singletons at startup. CheckIntegrirty compares an MD5 digest of each local
 * file with digests the server sends and records the names of files that differ.
 * RequestForGameConfig then asks the server for those files, and GameConfigRequestDidComplete
 * writes the returned Base64 payloads to disk. LoadGameConfigFromFile runs on success, on failure
 * and on the offline path. It decodes each gzip JSON file in a fixed order and hands the result to
 * its manager. Any exception stops the load at that point, and HandleConfigLoadingException shows
 * a retry alert.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Neuron;
using P31;
using System;
using System.Diagnostics;

namespace StarChef
{
/// <summary>
/// A single shared instance, created on demand by Instance(), holds the list of stale config names
/// between the integrity check and the server request. It also holds the segment and schema ids
/// that go into that request and the flag set once a full load succeeds.
/// </summary>
public class SCGameConfigManager 
{
    /// <summary>
    /// Names of configs whose local digest did not match the server. CheckIntegrirty fills it, and
    /// RequestForGameConfig and ClearConfigCheck empty it. It is non-empty exactly when
    /// NeedsConfigUpdate returns true.
    /// </summary>
    protected List < string > mNeededConfigs;
    protected double mConfigVersion;
    protected int mSegGroupId;
    /// <summary>
    /// Sent to the server as "schema" and saved in PlayerPrefs under "config_id" after a load. A
    /// change in it from the saved value triggers a config selection event.
    /// </summary>
    protected int mConfigId;
    /// <summary>
    /// Becomes true only at the end of a LoadGameConfigFromFile run with no exception. After that,
    /// LoadGameConfig and RequestForGameConfig skip reloading and only schedule the completion
    /// callback.
    /// </summary>
    protected bool mIsGameConfigLoaded;
    /// <summary>
    /// When true, LoadGameConfigFromFile reads the language file for the selected language into the
    /// text manager. It is set after a language file is written from a server response, or when the
    /// localization file is missing from the documents directory.
    /// </summary>
    protected bool mIsLocalizationLoadNeeded;
    
    /// <summary>
    /// Each row pairs a bundle-relative file path, with a leading slash, and the key the server
    /// uses for that file. Row order matters, because LoadGameConfigFromFile reads the last three
    /// files by row index 30, 31 and 32.
    /// </summary>
    protected string[,] kConfigPathMaps;
    /// <summary>
    /// A single row holding the text details path and server key. It is kept apart from
    /// kConfigPathMaps because its path depends on the device type.
    /// </summary>
    protected string[,] kTextDetailsMap;
    
    /// <summary>
    /// Counts calls to HandleConfigLoadingException during the lifetime of this instance. The count
    /// picks which error alert to show.
    /// </summary>
    private int mConfigReloadCount;
    
    private static SCGameConfigManager _instance;
    #region Interface functions
    /// <summary>
    /// Fills the path tables and sets default ids. This constructor can be called directly, but the
    /// rest of the game reaches the shared copy through Instance().
    /// </summary>
    public SCGameConfigManager()
    {
        // The digest check, the server write-back, RemoveAllConfigs and the row-indexed loads all
        // loop over or index this table. Adding a row here brings it into the check and the
        // request, but LoadGameConfigFromFile still needs its own section to load it.
        kConfigPathMaps = new string[,]{{"/assets/config/virtual_items.gz", "virtual_items"},
                                        {"/assets/config/terrain_plots.gz", "terrain_plots"},
                                        {"/assets/config/level_data.gz", "level_details"},
                                        {"/assets/config/tutorial_data.gz", "tutorial_details"},
                                        {"/assets/config/inapp_data.gz", "inapp_details"},
                                        {"/assets/config/config_variables.gz", "variable_details"},
                                        {"/assets/config/star_ratings_data.gz", "star_ratings"},
                                        {"/assets/config/collectibles_data.gz", "collectible_details"},
                                        {"/assets/config/traffic_data.gz", "traffic_details"},
                                        {"/assets/config/example1.gz", "bot1_profile"},
                                        {"/assets/config/bot_info.gz", "bot_details"},
                                        {"/assets/config/social_info.gz", "social_info"},
                                        {"/assets/config/gc_achievement_info.gz", "gc_achievement_info"},
                                        {"/assets/config/cuisine_intro_conf.gz", "cuisine_dialogs"},
                                        {"/assets/config/chef_store_info.gz", "chef_store_info"},
                                        {"/assets/config/order_now_info.gz", "order_now"},
                                        {"/assets/config/daily_login_info.gz", "daily_login"},
                                        {"/assets/config/fest_rwd_info.gz", "fest_rwd"},
                                        {"/assets/config/catering_order_info.gz", "catering_order"},
                                        {"/assets/config/notif_infos.gz", "notif_infs"},
                                        {"/assets/config/wine_ctr_info.gz", "wine_counter_fill_info"},
                                        {"/assets/config/shr_infos.gz", "shr_infs"},
                                        {"/assets/config/evnt_infos.gz", "evnt_infs"},
                                        {"/assets/config/ch_infos.gz", "chf_hat_infs"},
                                        {"/assets/config/watch_cfg_info.gz", "watch_cfg_info"},
                                        {"/assets/config/misc_infos.gz", "misc_infs"},
                                        {"/assets/config/ftn_infos.gz", "ftn_ht"},
                                        {"/assets/config/pp_infos.gz", "pl_pty_infs"},
                                        {"/assets/config/spl_evnt_goal_infos.gz", "spl_evnt_goal"},
                                        {"/assets/config/daily_challenge_goal_infos.gz", "daily_challenge_goal"},
                                        {"/assets/config/cal_evnt_infos.gz", "cal_evnt_info"},
                                        {"/assets/config/com_evt_infos.gz", "cte_is"},
                                        {"/assets/config/lodg_tip_info.gz", "lodg_tip"}};
        
        mConfigVersion = 0;
        mIsGameConfigLoaded = false;
        mNeededConfigs = new List < string >();
        // Default schema id, used until SetConfigId replaces it.
        mConfigId = 2;
        mIsLocalizationLoadNeeded = false;
        mSegGroupId = 0;
            
        // Starts with the pad file and switches to the phone file for every other device type.
        // LoadGameConfigFromFile and LoadTextDetails choose the same file in the same way.
        kTextDetailsMap = new string[1, 2];
        {
            kTextDetailsMap[0, 0] = "/assets/config/text_data_ipad.gz";
            kTextDetailsMap[0, 1] = "text_details";
        }
        if(SCUtilities.GetDeviceType() != (int)eDeviceType.PAD)
        {
            kTextDetailsMap[0, 0] = "/assets/config/text_data_iphone.gz";
        }
    }
    

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static SCGameConfigManager Instance()
    {
        if( null == _instance )
        {
            _instance = new SCGameConfigManager();
        }
        return _instance;
    }

    public bool IsGameConfigLoaded()
    {
        return mIsGameConfigLoaded;
    }

    /// <summary>
    /// True when the last integrity check found at least one stale file that has not yet been
    /// requested.
    /// </summary>
    public bool NeedsConfigUpdate()
    {
        return mNeededConfigs.Count > 0;
    }

    /// <summary>
    /// Drops the pending stale names without asking the server. A later RequestForGameConfig then
    /// goes straight to loading local files.
    /// </summary>
    public void ClearConfigCheck()
    {
        mNeededConfigs.Clear();
        // TrimExcess releases the list's spare capacity as well as emptying it.
        mNeededConfigs.TrimExcess();
    }

    public void SetInAppSegGroupId(int inId)
    {
        mSegGroupId = inId;
    }

    public int GetInAppSegGroupId()
    {
        return mSegGroupId;
    }
	
	/// <summary>
	/// Set this before RequestForGameConfig so the server receives the intended schema, and before
	/// a load so the saved "config_id" comparison uses it.
	/// </summary>
	public void SetConfigId(int inId)
    {
        mConfigId = inId;
    }

    public int GetConfigId()
    {
        return mConfigId;
    }

    
    /// <summary>
    /// Rebuilds the stale list from scratch using the server's map of config key to digest string.
    /// A null map leaves the previous list untouched. For each table row it digests the local file
    /// and looks up the row's key. An absent key leaves the expected digest empty, which differs
    /// from any real digest, so that row is queued. The text details file is then checked the same
    /// way, followed by the language file for the selected language.
    /// </summary>
    public void CheckIntegrirty(Dictionary < string, System.Object > inJsonValue)
    {
        if(inJsonValue != null)
        {
            // Cleared first so names from an earlier check do not linger next to this check's
            // results.
            mNeededConfigs.Clear();
            mNeededConfigs.TrimExcess();
            string lLocalMd5 = string.Empty;
            string lstr_md5 = string.Empty;
            for(int i = 0; i < kConfigPathMaps.GetLength(0); i++)
            {
                // Reset on each row so a row whose key is missing never inherits the previous
                // row's server digest.
                lstr_md5 = string.Empty;
                string lstr_config_path = (string)kConfigPathMaps.GetValue(i, 0);
                // Substring(1) strips the leading slash, so "/assets/config/level_data.gz" is
                // digested as "assets/config/level_data.gz".
                lLocalMd5 = SCUtilities.GetMD5DigestForFileAtPath(lstr_config_path.Substring(1));
                if(inJsonValue.ContainsKey((string)kConfigPathMaps.GetValue(i, 1)))
                {
                    lstr_md5 = inJsonValue[(string)kConfigPathMaps.GetValue(i, 1)] as string;
                }
                // An ordinal string comparison, so the digests must match exactly, including
                // letter case.
                if(lstr_md5 != lLocalMd5)
                {
                    // The server key is queued here, not the path, because the request and the
                    // response both identify files by key.
                    mNeededConfigs.Add((string)kConfigPathMaps.GetValue(i, 1));
                }
            }

            {
                string lstr_config_path = (string)kTextDetailsMap.GetValue(0, 0);

                lLocalMd5 = SCUtilities.GetMD5DigestForFileAtPath(lstr_config_path.Substring(1));
                if(inJsonValue.ContainsKey((string)kTextDetailsMap.GetValue(0, 1)))
                {
                    lstr_md5 = inJsonValue[(string)kTextDetailsMap.GetValue(0, 1)] as string;
                }
                if(lstr_md5 != lLocalMd5)
                {
                    mNeededConfigs.Add((string)kTextDetailsMap.GetValue(0, 1));
                }
            }

            // The language file is keyed on the server by the bare language string, such as the
            // value GetSelectedLanguage returns, rather than by a fixed name.
            string lstr_language = SCUtilities.GetSelectedLanguage();
            // This path is built without a leading slash, so no Substring is applied before
            // digesting it.
            string ls = "assets/config/language_" + lstr_language + ".gz";

            lLocalMd5 = SCUtilities.GetMD5DigestForFileAtPath(ls);
            if(inJsonValue.ContainsKey(lstr_language))
            {
                lstr_md5 = inJsonValue[lstr_language] as string;
            }

            if (lstr_md5 != lLocalMd5)
            {
                mNeededConfigs.Add(lstr_language);
            }
        }
    }

    /// <summary>
    /// Deletes the local copy of every file listed in kConfigPathMaps. The text details and
    /// language files are not in that table and are left in place.
    /// </summary>
    public void  RemoveAllConfigs()
    {
        for(int i = 0; i < kConfigPathMaps.GetLength(0); i++)
        {
            string lstr_config_path = (string)kConfigPathMaps.GetValue(i, 0);
            
            // Maps the bundle-relative path to the location it is actually read from, the same
            // mapping GET_CONTENT uses by default.
            string leffectivePath = CPathUtilities.GetEffectivePathForPath(lstr_config_path);
            SCUtilities.RemoveFileAtPath(leffectivePath);
            System.IO.File.Delete(leffectivePath);
        }
    }

    /// <summary>
    /// The entry point for loading config. The offline branch is taken only when the game is in
    /// local save mode and the server cannot be reached. Every other case goes through
    /// RequestForGameConfig, which loads local files anyway when nothing is stale.
    /// </summary>
    public void LoadGameConfig()
    {
        if (SCGameTimeManager.Instance().IsInLocalSave() && !SCNetworkInterface.Instance().IsServerReachable())
        {
            // On a first load the local files are read directly. On later calls only the scene's
            // completion callback runs again.
            if (!mIsGameConfigLoaded)
            {
                LoadGameConfigFromFile();
            }
            else
            {
                // The scene is told that loading finished after a 0.2 second delay rather than at
                // once. The same call appears at the end of LoadGameConfigFromFile and in
                // RequestForGameConfig.
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene(), 0.2f);
            }
        }
        else
        {
            RequestForGameConfig();
        }
    }
    
    
    //Request server for game config!
    public void RequestForGameConfig()
    {
        // Sends one request for every stale config, or falls back to local loading when none are
        // stale. The server's answer arrives in GameConfigRequestDidComplete or
        // GameConfigRequestDidFail, and both of them end in LoadGameConfigFromFile.
        if(mNeededConfigs.Count > 0)
        {
            // The payload carries the stale keys under "required_configs", the segment group under
            // "group" and the config id under "schema".
            Dictionary < string, System.Object > lDict = new Dictionary < string, System.Object >();
            // The names are copied into a new list because mNeededConfigs is cleared straight
            // after posting.
            List < string > lnc = new List < string >();
            for(int i = 0; i < mNeededConfigs.Count; i++)
            {
                lnc.Add(mNeededConfigs[i]);
            }
            lDict.Add("required_configs", lnc);
            lDict.Add("group", mSegGroupId);
            lDict.Add("schema", mConfigId);
            SCNetworkInterface.Instance().PostRequest(lDict, SC_MESSAGE_TYPE.SCM_GAME_SETTINGS, this, GameConfigRequestDidStart, GameConfigRequestDidComplete, GameConfigRequestDidFail);
            // Cleared right after posting, so a second call before the response arrives takes the
            // local-load branch instead of sending the same request again.
            mNeededConfigs.Clear();
            mNeededConfigs.TrimExcess();
        }
        else
        {
            // Mirrors the offline branch of LoadGameConfig.
            if(!mIsGameConfigLoaded)
            {
                LoadGameConfigFromFile();
            }
            else
            {
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene(), 0.2f);
            }
        }
    }

    /// <summary>
    /// Expects a dictionary with "message_data", which holds "game_config", a map from server key
    /// to a Base64 string of the gzip file. Each returned file is decoded and written into the
    /// caches directory at its table path. The local load runs afterwards whether or not any files
    /// came back. A missing "message_data" or "game_config" simply skips the writes. An exception,
    /// including a null message cast, goes to HandleConfigLoadingException and skips the load.
    /// </summary>
    public void  GameConfigRequestDidComplete(object inObject)
    {
        try
        {
            Dictionary<string, object> lMessageDetails = inObject as Dictionary<string, object>;
            if(lMessageDetails.ContainsKey("message_data"))
            {
                // The test.txt path is only used to probe whether the caches config folder exists.
                // The folder is created when that file is absent, before any file is written into
                // it.
                string ldirName = CPathUtilities.GetApplicationLibraryCachesDirectory() + "/assets/config/test.txt";
                if (!CPathUtilities.IsFileExistsAtPath(ldirName))
                {
                    CPathUtilities.CreateDirectory(CPathUtilities.GetApplicationLibraryCachesDirectory() + "/assets/config", true);
                }
                Dictionary<string, object> lupdate = lMessageDetails["message_data"] as Dictionary<string, object>;
                if (lupdate.ContainsKey("game_config"))
                {
                    Dictionary<string, object> ldata = lupdate["game_config"] as Dictionary<string, object>;
                    if (ldata != null)
                    {
                        // Files are written under the caches directory plus the table path, which
                        // keeps the table's leading slash as the separator, so
                        // "/assets/config/level_data.gz" lands in the caches directory's
                        // assets/config folder.
                        string lappDoc = CPathUtilities.GetApplicationLibraryCachesDirectory();
                        for (int i = 0; i < kConfigPathMaps.GetLength(0); i++)
                        {
                            // Keys that are absent or null are skipped, so a partial response
                            // updates only the files it contains and leaves the rest as they were.
                            if (ldata.ContainsKey(kConfigPathMaps[i,1]) && ldata[kConfigPathMaps[i,1]] != null)
                            {
                                string content = ldata[kConfigPathMaps[i,1]] as string;

                                // The decoded bytes are written unchanged and stay
                                // gzip-compressed. GET_CONTENT inflates them when they are read.
                                byte[] data = SCUtilities.Base64DecodeToByte(content);
                                string lstr_config_path = lappDoc + kConfigPathMaps[i, 0];
                                File.WriteAllBytes(lstr_config_path, data);
                            }
                        }

                        {
                            if (ldata.ContainsKey(kTextDetailsMap[0, 1]) && ldata[kTextDetailsMap[0, 1]] != null)
                            {
                                string content = ldata[kTextDetailsMap[0, 1]] as string;

                                byte[] data = SCUtilities.Base64DecodeToByte(content);
                                string lstr_config_path = lappDoc + kTextDetailsMap[0, 0];
                                File.WriteAllBytes(lstr_config_path, data);
                            }
                        }

                        {
                            // The language file key is the bare language string, matching the key
                            // CheckIntegrirty queued for it.
                            string lstr_language = SCUtilities.GetSelectedLanguage();
                            string ls = "/assets/config/language_" + lstr_language + ".gz";
                            if (ldata.ContainsKey(lstr_language) && ldata[lstr_language] != null)
                            {
                                string content = ldata[lstr_language] as string;
                                
                                byte[] data = SCUtilities.Base64DecodeToByte(content);
                                string lstr_config_path = lappDoc + ls;
                                File.WriteAllBytes(lstr_config_path, data);
                                // A new language file was saved, so the next
                                // LoadGameConfigFromFile run will reload localization text from
                                // it.
                                mIsLocalizationLoadNeeded = true;
                            }
                        }
                    }
                }
            }
        }
        catch(Exception e)
        {
            // Returning here means a malformed response never reaches LoadGameConfigFromFile. The
            // user sees the loading error alert instead.
            HandleConfigLoadingException (e);
            return;
        }

        // Reached after a successful write or when the response carried no config. It loads
        // whatever files are now on disk.
        LoadGameConfigFromFile ();
    }

    /// <summary>
    /// A failed request still loads the local files, so the game starts with its existing config.
    /// </summary>
    public void  GameConfigRequestDidFail(object inObject)
    {
        LoadGameConfigFromFile();
    }

    /// <summary>
    /// Moves the main scene's loading indicator to the request-config stage once the request
    /// begins. This requires the current scene to carry an SCMainScene component.
    /// </summary>
    public void  GameConfigRequestDidStart(object inObject)
    {
        ((SCMainScene)CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene))).SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageRequestConfig);
    }

    // Does NOT include calls to HandleConfigLoadingException!
    string GET_CONTENT(string path, bool useBundleData=false)
    {
        // Default result. When the file cannot be read, "{}" is returned, and it has length 2, so
        // callers' Length > 0 checks still pass and deserialization runs on an empty object.
        string json = "{}";
        string fullFilePath = CPathUtilities.GetEffectivePathForPath (path);
        // Callers in this class never pass true, so every read here goes through the effective
        // path rather than the full bundle path.
        if (useBundleData) {
            fullFilePath = CPathUtilities.GetFullPathForPath(path);
        }
        byte[] bytes = CFileManager.GetFileContentAsByteArray(fullFilePath);
        if (bytes != null) {
            // On failure only a log line is written. The returned text is whatever GzipInflate put
            // in json.
            bool success = SCUtilities.GzipInflate(bytes, out json, false);
            bytes = null;
            if (!success) {
                DebugLog.Log(string.Format("Uncompress error occured for {0}", path));
            }
        }
        return json;
    }

    /// <summary>
    /// Loads every config in a fixed order. Each section fetches a file, deserializes it and hands
    /// the result to the manager that owns that data. A file whose content is empty only logs an
    /// error, and loading moves on to the next file. Any exception caught in a section reports
    /// through HandleConfigLoadingException and returns at once. The remaining configs are then
    /// skipped and mIsGameConfigLoaded stays false.
    /// </summary>
    public void  LoadGameConfigFromFile()
    {
        ((SCMainScene)CSceneManager.Instance().CurrentScene().gameObject.GetComponent(typeof(SCMainScene))).SetLoadingStage(SCGameLoadingStage.eSCGameLoadingStageReadConfig);
        // Item data is loaded first, and the level, store and event data come after it.
        string json = GET_CONTENT ("assets/config/virtual_items.gz");
        if(json.Length > 0)
        {
            try{
                // The cast assumes the file's top level is a JSON array. A file whose top level is
                // an object fails the cast and goes to the catch below.
                List < object > virtual_items_list = (List < object >)SCUtilities.Deserialize(json);
                SCGameEntityManager.Instance.InitFromJSON(virtual_items_list);
                virtual_items_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading Virtual item details from JSON...."));
        }

        json = GET_CONTENT ("assets/config/terrain_plots.gz");
        if(json.Length > 0)
        {
            try{
                List < object > terrain_plot_list = (List < object >)SCUtilities.Deserialize(json);
                SCTerrainPlotConfigManager.Instance().InitFromJSON(terrain_plot_list);
                terrain_plot_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading Terrain details from JSON.... \n"));
        }

        json = GET_CONTENT ("assets/config/level_data.gz");
        if(json.Length > 0)
        {
            try{
                List < object > level_data_list = (List < object >)SCUtilities.Deserialize(json);
                SCGameLevelConfigManager.Instance().InitFromJSON(level_data_list);
                level_data_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading Tlevel details from JSON.... \n"));
        }

        json = GET_CONTENT ("assets/config/tutorial_data.gz");
        if(json.Length > 0)
        {
            try{
                List < object > pTutorialData = (List < object >)SCUtilities.Deserialize(json);
                SCTutorialManager.Instance().InitFromJSON(pTutorialData);
                pTutorialData = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading tutorial details from JSON.... \n"));
        }
		
		json = GET_CONTENT ("assets/config/config_variables.gz");
		if(json.Length > 0)
        {
            // Here the deserialize and cast run outside the try blocks, and only the two
            // InitFromJSON calls are guarded. The same layout is used for the in-app, chef store,
            // order now and misc sections.
            Dictionary < string, System.Object > variable_config_list = (Dictionary < string, System.Object >)SCUtilities.Deserialize(json);
            try{
                SCGameVariablesConfigManager.Instance().InitFromJSON(variable_config_list);
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            // The same variables object is read by a second manager, so one file feeds both the
            // game variables and the language settings.
            try{
                SCLanguageConfigManager.Instance().InitFromJSON(variable_config_list);
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            variable_config_list = null;
		}
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading game variables config from JSON.... \n"));
        }

        json = GET_CONTENT ("assets/config/star_ratings_data.gz");
        if (json.Length > 0)
        {
            try{
                List<object> loading_rating_list = (List<object>)SCUtilities.Deserialize(json);
                SCStarRatingConfigManager.Instance().InitFromJSON(loading_rating_list);
                loading_rating_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading star rating config details from JSON.... \n"));
        }

		
		// Picks the text file by device type in the same way as the constructor's kTextDetailsMap.
		string lstr_text_details_path = "assets/config/text_data_ipad.gz";
		if(SCUtilities.GetDeviceType() != (int)eDeviceType.PAD)
		{
			lstr_text_details_path = "assets/config/text_data_iphone.gz";
        }

		json = GET_CONTENT(lstr_text_details_path);
		if(json.Length > 0)
        {
            try{
                List < object > text_details_list = (List < object >)SCUtilities.Deserialize(json);
                SCTextConfigManager.Instance().InitFromJSON(text_details_list);
                json = null;
                text_details_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log(string.Format("Error : ...Loading text config details from JSON.... \n"));
        }

        // First habve if we already have localization file.
        if (!mIsLocalizationLoadNeeded)
        {
            // If the English localization file is absent from the documents directory, the
            // localization text is rebuilt from the language config even when no new language file
            // was downloaded.
            string doc_path = CPathUtilities.GetFullPathForPathFromDocumentDirectory("en.lproj/Localization.json");
            if (!CPathUtilities.IsFileExistsAtPath(doc_path))
            {
                mIsLocalizationLoadNeeded = true;
            }
        }

        // Runs after the text details load, so the localized strings are added to
        // SCTextConfigManager once its base text is in place.
        if (mIsLocalizationLoadNeeded)
        {
            try{
                string lstr_language = SCUtilities.GetSelectedLanguage();
                LoadAndExtractLocalization(lstr_language);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        // Runs whether or not the language file was extracted above, so the current language is
        // loaded from whatever localization data exists.
        try{
            CLocalizationManager.Instance().LoadLocalizationForCurrentLanguage();
        }catch(Exception e){
            HandleConfigLoadingException(e);
            return;
        }
        //  Work with loading achiements config!
        json = GET_CONTENT ("assets/config/collectibles_data.gz");
        if(json.Length > 0)
        {
            try{
                Dictionary < string, object > lcollections_items = (Dictionary < string, object >)SCUtilities.Deserialize(json);
                SCCollectiblesConfigManager.Instance().InitFromJSON(lcollections_items);
                lcollections_items = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading collectibles config details from JSON....");
        }

        //  Work with loading traffic_data config!
        json = GET_CONTENT ("assets/config/traffic_data.gz");
        if (json.Length > 0)
        {
            try{
                Dictionary<string, object> ltraffic_data = (Dictionary<string, object>)SCUtilities.Deserialize(json);
                SCTrafficDetailsConfigManager.Instance.InitFromJSON(ltraffic_data);
                ltraffic_data = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading traffic config details from JSON....");
        }

        // The one in-app file is shared by seven managers in turn. An exception in any of them
        // stops the load before the managers after it are set up.
        json = GET_CONTENT("assets/config/inapp_data.gz");
        if (json.Length > 0)
        {
            Dictionary<string, object> inapp_data_config = (Dictionary<string, object>)SCUtilities.Deserialize(json);
            try{
                SCCoinStoreConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCCashStoreConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCGoodieStoreConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCChefHatsStoreConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCInAppOfferConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            
            try{
                IAPInterface.SharedInstance().InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                // These two managers share one try, so a failure in the first skips the second as
                // well.
                SCInAppConfigManager.Instance.LoadFromJson(inapp_data_config);
                SCSaleInfoConfigManager.Instance.InitFromJSON(inapp_data_config);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            inapp_data_config = null;
        }
        else
        {
            DebugLog.Log($"nError : ...Loading traffic config details from JSON....");
        }

        //Bot Management
        json = GET_CONTENT("assets/config/bot_info.gz");
        if (json.Length > 0)
        {
            try{
                List < object > bot_list = (List < object >)SCUtilities.Deserialize(json);
                SCBotConfigManager.Instance().InitFromJSON(bot_list);
                bot_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading bot data from JSON....");
        }
        //social info
        json = GET_CONTENT("assets/config/social_info.gz");
        if (json.Length > 0)
        {
            try{
                Dictionary < string, System.Object > lsocial_info_dict = (Dictionary < string, System.Object >)SCUtilities.Deserialize(json);
                SCSocialConfigManager.Instance.InitFromJSON(lsocial_info_dict);
                lsocial_info_dict = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading Social data from JSON....");
        }

        //gc achievemnts
        json = GET_CONTENT("assets/config/gc_achievement_info.gz");
        if (json.Length > 0)
        {
            try{
                Dictionary < string, System.Object > lgc_achievement_info_dict = (Dictionary < string, System.Object >)SCUtilities.Deserialize(json);
                SCGameCenterConfig.Instance.InitFromJSON(lgc_achievement_info_dict);
                lgc_achievement_info_dict = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading game center achievement data from JSON....");
        }

        //cuisine intro
        json = GET_CONTENT("assets/config/cuisine_intro_conf.gz");
        if (json.Length > 0)
        {
            try{
                List < object > cuisine_intro_conf_info_list = (List < object >)SCUtilities.Deserialize(json);
                SCCuisineIntroConfigManager.Instance.InitFromJSON(cuisine_intro_conf_info_list);
                cuisine_intro_conf_info_list = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading cuisine intro diaolog data from JSON....");
        }

        //Chef Store
        json = GET_CONTENT("assets/config/chef_store_info.gz");
        // The chef store file also configures the food truck manager, in a separate guarded step.
        if (json.Length > 0)
        {
            Dictionary < string, System.Object > lchef_store_info_dict = (Dictionary < string, System.Object >)SCUtilities.Deserialize(json);
            try{
                SCChefStoreConfigManager.Instance.InitFromJSON(lchef_store_info_dict);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCFoodTruckConfigManager.Instance.InitFromJSON(lchef_store_info_dict);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            lchef_store_info_dict = null;
        }
        else
        {
            DebugLog.Log("Error : ...Loading chef store config details from JSON....");
        }

		//joe management!
		json = GET_CONTENT("assets/config/order_now_info.gz");
        if (json.Length > 0)
        {
            Dictionary<string, System.Object> ljoe_order_info_dict = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
            try{
                SCOrderNowConfigManager.Instance.InitFromJSON(ljoe_order_info_dict);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            ljoe_order_info_dict = null;
        }
        else
        {
            DebugLog.Log("Error : ...Loading order now data from JSON....");
        }

        //daily login
        json = GET_CONTENT("assets/config/daily_login_info.gz");
        if (json.Length > 0)
        {
            try{
                Dictionary<string, System.Object> ldaily_login_info_dict = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCDailyLoginConfigManager.Instance.InitFromJSON(ldaily_login_info_dict);
                ldaily_login_info_dict = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading daily login data from JSON....");
        }

        //festive reward
        json = GET_CONTENT("assets/config/fest_rwd_info.gz");
        if (json.Length > 0)
        {
            try{
                Dictionary<string, System.Object> lFestiveRewardInfoDict = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCFestiveRewardConfigManager.Instance.InitFromJSON(lFestiveRewardInfoDict);
                lFestiveRewardInfoDict = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading festive reward data from JSON....");
        }
		
		//Catering order!
		json = GET_CONTENT("assets/config/catering_order_info.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lcatering_order_info = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCCateringOrderConfigManager.Instance.InitFromJSON(lcatering_order_info);
                lcatering_order_info = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading catering order data from JSON....");
		}
		
		//Notifications!
		json = GET_CONTENT("assets/config/notif_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lnotification_info = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCLocalNotifConfigManager.Instance.LoadFromJson(lnotification_info);
                lnotification_info = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading notification infos from JSON....");
		}
		
		//Wine Counter!
		json = GET_CONTENT("assets/config/wine_ctr_info.gz");
		if (json.Length > 0)
		{
            try{
                List<System.Object> lwine_counter_infos = (List<System.Object>)SCUtilities.Deserialize(json);
                SCWineCounterFillInfoManager.Instance.LoadFromJson(lwine_counter_infos);
                lwine_counter_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading wine counter infos from JSON....");
		}
		
		//Share!
		json = GET_CONTENT("assets/config/shr_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lshare_infos = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCShareConfigManager.Instance.LoadFromJson(lshare_infos);
                lshare_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading share infos from JSON....");
		}
		
		//Event Config!
		json = GET_CONTENT("assets/config/evnt_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> levents_infos = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCEventConfigManager.Instance.LoadFromJson(levents_infos);
                levents_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading event infos from JSON....");
		}
		
		//ChefHats!
		json = GET_CONTENT("assets/config/ch_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lchef_hats_infos = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCChefHatsConfigManager.Instance.LoadFromJson(lchef_hats_infos);
                lchef_hats_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading chefhats infos from JSON....");
		}

        // Watch Config
        json = GET_CONTENT("assets/config/watch_cfg_info.gz");
        // The deserialized object is passed straight into the call, so here the cast also sits
        // inside the try.
        if (json.Length > 0)
        {
            try{
                SCVideoRewardConfigManager.Instance().InitFromJSON((Dictionary<string, System.Object>)SCUtilities.Deserialize(json));
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("\nError : ...Loading chefhats infos from JSON....");
        }
		
		//Misc Config!
		json = GET_CONTENT("assets/config/misc_infos.gz");
		if (json.Length > 0)
		{
			// The misc file is shared by the probability, hint, ad, asset updater and mystery gift
			// managers. The first two share one try.
			Dictionary<string, System.Object> ld = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
            try{
                SCProbabilityConfigManager.Instance.LoadFromJson(ld);
                SCHintSystemConfigManager.Instance().InitFromJSON(ld);
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCAdConfigManager.Instance.LoadFromJson(ld);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                // Asset updater settings come from this misc file as well.
                SCAssetUpdater.Instance().InitFromConfig(ld);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }

            try{
                SCMysteryGiftBoxConfigManager.Instance.InitFromJSON(ld);
            }catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
            ld = null;
		}
		else
		{
			DebugLog.Log("Error : ...Loading misc infos from JSON....");
		}
		
		//Fortune Hut!
		json = GET_CONTENT("assets/config/ftn_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lforutne_hut_infos = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCFortuneHutConfigManager.Instance.LoadFromJSON(lforutne_hut_infos);
                lforutne_hut_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading fortune infos from JSON....");
		}
		
		//Pool party!
		json = GET_CONTENT("assets/config/pp_infos.gz");
		if (json.Length > 0)
		{
            try{
                Dictionary<string, System.Object> lpool_party_infos = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCPoolPartyConfigManager.Instance.LoadFromJson(lpool_party_infos);
                lpool_party_infos = null;
            }
            catch(Exception e){
                HandleConfigLoadingException(e);
                return;
            }
		}
		else
		{
			DebugLog.Log("Error : ...Loading pool party infos from JSON....");
		}

        //SpecialEventGoalConfigs
        json = GET_CONTENT("assets/config/spl_evnt_goal_infos.gz");
        if (json.Length > 0)
        {
            try
            {
                Dictionary<string, System.Object> lspecialEventConfig = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCSpecialEventGoalConfigManager.Instance.InitFromJSON(lspecialEventConfig);
                lspecialEventConfig = null;
            }
            catch (Exception e)
            {
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading special event goal infos from JSON....");
        }

        //DailyChallengeGoalConfigs
        json = GET_CONTENT("assets/config/daily_challenge_goal_infos.gz");
        if (json.Length > 0)
        {
            try
            {
                Dictionary<string, System.Object> ldailyChallengeConfig = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCDailyChallengeGoalConfigManager.Instance.InitFromJSON(ldailyChallengeConfig);
                ldailyChallengeConfig = null;
            }
            catch (Exception e)
            {
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("Error : ...Loading special event goal infos from JSON....");
        }

        //ChallengeCalendarEventGoalConfigs
        json = GET_CONTENT(kConfigPathMaps[30, 0]);
        // The path used just above comes from row 30 of kConfigPathMaps, and the next two sections
        // use rows 31 and 32. Inserting or reordering rows in that table changes which file each
        // of these sections reads.
        if (json.Length > 0)
        {
            try
            {
                Dictionary<string, System.Object> lcalevent = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCDailyCalendarEventConfigManager.Instance.InitFromJSON(lcalevent);
                lcalevent = null;
            }
            catch (Exception e)
            {
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("\nError : ...Loading daily Calendar event infos from JSON...");
        }

        //CommunityEventConfigs
        json = GET_CONTENT(kConfigPathMaps[31, 0]);
        if (json.Length > 0)
        {
            try
            {
                Dictionary<string, System.Object> lcalevent = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCCommunityEventConfigManager.Instance.LoadFromJson(lcalevent);
                lcalevent = null;
            }
            catch (Exception e)
            {
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("\nError : ...Loading Community Event infos from JSON...");
        }
        
        // Loading Tip Config!
        json = GET_CONTENT(kConfigPathMaps[32, 0]);
        if (json.Length > 0)
        {
            try
            {
                Dictionary<string, System.Object> ltip = (Dictionary<string, System.Object>)SCUtilities.Deserialize(json);
                SCLoadingTipConfigManager.Instance().InitFromJson(ltip);
                ltip = null;
            }
            catch (Exception e)
            {
                HandleConfigLoadingException(e);
                return;
            }
        }
        else
        {
            DebugLog.Log("\nError : ...Loading Loading Tip infos from JSON...");
        }

        // Segment override files are plain JSON in the documents directory and are not
        // gzip-compressed. This block applies each override that is present after all base configs
        // are loaded. All three files share one try, so an error in any of them aborts the load.
        string segFilePath = "";
        try
        {
            // Reused for each of the three files to record whether that file was found.
            bool robinhood_config_loaded = false;
            string docDir = CPathUtilities.GetApplicationDocumentsDirectory();
            segFilePath = docDir + "/order_ai_info";
            // When the order file exists, its overrides are applied to the game variables. When it
            // is missing, the analytics custom dimension is set to "Default_Config".
            if (CPathUtilities.IsFileExistsAtPath(segFilePath))
            {
                string jsonStr = CFileManager.GetFileContent(segFilePath);
                Dictionary<string, System.Object> seg_data = (Dictionary<string, System.Object>)SCUtilities.Deserialize(jsonStr);
                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderLogic(seg_data);
                robinhood_config_loaded = true;
            }
            // The dimension is set once for each missing file, so it ends up "Default_Config"
            // whenever at least one of the three files is absent.
            if (!robinhood_config_loaded)
            {
                SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
            }

            //Check joe service seg file exists or not.If its there, load it and do the seg TE override.
            robinhood_config_loaded = false;
            // One order-now override file updates both the order-now manager and the game
            // variables.
            string joeSegFilePath = docDir + "/joe_service_info";
            if (CPathUtilities.IsFileExistsAtPath(joeSegFilePath))
            {
                string jsonStrJoeService = CFileManager.GetFileContent(joeSegFilePath);
                Dictionary<string, System.Object> seg_data_joe = (Dictionary<string, System.Object>)SCUtilities.Deserialize(jsonStrJoeService);
                SCOrderNowConfigManager.Instance.LoadSegTarOverrideForOrderNow(seg_data_joe);
                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForOrderNow(seg_data_joe);
                seg_data_joe = null;
                robinhood_config_loaded = true;
            }
            if (!robinhood_config_loaded)
            {
                SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
            }
            
             // Reset so the sales file's presence is judged on its own.
             robinhood_config_loaded = false;
            string salesSegFilePath = docDir + "/sales_info";
            if (CPathUtilities.IsFileExistsAtPath(salesSegFilePath))
            {
                string jsonStrSales = CFileManager.GetFileContent(salesSegFilePath);
                Dictionary<string, System.Object> seg_data_sales = (Dictionary<string, System.Object>)SCUtilities.Deserialize(jsonStrSales);
                SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForSales(seg_data_sales);
                seg_data_sales = null;
                robinhood_config_loaded = true;
            }
            if (!robinhood_config_loaded)
            {
                SCEventManager.Instance.SetRobinhoodConfigOverrideCustomDimension("Default_Config");
            }

        }
        catch (Exception e)
        {
            HandleConfigLoadingException(e);
            return;
        }

        // Set before the config id bookkeeping and the callback, so a failure in the callback
        // below still leaves the config marked as loaded.
        mIsGameConfigLoaded = true;
        // Example: the saved "config_id" is 2 and mConfigId is 5. The saved value becomes 5 and a
        // selection event is sent with 5. When nothing is saved yet, it counts as a change too.
        bool hasConfigIdChanged = false;
        if (PlayerPrefs.HasKey("config_id"))
        {
            int lconfigID = PlayerPrefs.GetInt("config_id");
            if (lconfigID != GetConfigId())
            {
                hasConfigIdChanged = true;
                PlayerPrefs.SetInt("config_id", mConfigId);
            }
        }
        else
        {
            hasConfigIdChanged = true;
            PlayerPrefs.SetInt("config_id", mConfigId);
        }

        // A full collection here reclaims the large deserialized objects released above.
        GC.Collect();

        if(hasConfigIdChanged)
        {
            SCEventManager.Instance.SendConfigSelectionEvent(GetConfigId());
        }

        // The config id custom dimension is set on every successful load, not only when the id
        // changes.
        SCEventManager.Instance.SetGameConfigCustomDimension(GetConfigId());

        // Even this final scheduling step is guarded. A failure here reports through the error
        // alert, after the config has already been marked as loaded.
        try{
            CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCGameObjectManager.Instance.GetTileMapScene().GameConfiLoadingCompleted), SCGameObjectManager.Instance.GetTileMapScene(), 0.2f);
        }
        catch(Exception e){
            HandleConfigLoadingException(e);
            return;
        }

        // Runs last, only when the whole load succeeded, to free assets left unreferenced by the
        // load.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Logs the message, sends a server event holding a method name and the exception message, and
    /// shows an alert. The first error in this instance's lifetime shows the loading error alert,
    /// and every later one shows the "again" variant.
    /// </summary>
    public void HandleConfigLoadingException (Exception e)
    {
        DebugLog.Log(e.Message);
        // track error!
        StackTrace st = new StackTrace();
        // The event payload is a two-item list in this order: method name, then message.
        List < string > lerrorAction = new List < string >();
        lerrorAction.Add(st.GetFrame(0).GetMethod().Name);
        lerrorAction.Add(e.Message);
        SCEventManager.Instance.SendServerEvent(lerrorAction);
        mConfigReloadCount++;
        // The count is kept across loads, so the first-time alert appears only once for this
        // instance.
        if(mConfigReloadCount == 1)
        {
            SCStarChefDelegate.Instance().ShowLoadingErrorAlert(SCStarChefDelegate.kLoadingErrorAlertId);
        }
        else
        {
            SCStarChefDelegate.Instance().ShowLoadingErrorAlert(SCStarChefDelegate.kLoadingErrorAgainAlertId);
        }
    }

     /// <summary>
     /// Loads the language file for the given language and passes it to the text manager's
     /// localization setup. Only a JSON array is accepted. Any other top-level shape is
     /// deserialized and then dropped without an error, and exceptions go back to the caller.
     /// </summary>
     public void  LoadAndExtractLocalization(string inLanguage)
     {
	 string lstr_language = inLanguage;
       string ls = "assets/config/language_" + lstr_language + ".gz"; 
        string json = GET_CONTENT (ls);
        if(json.Length > 0)
        {
            var received_data = SCUtilities.Deserialize(json);
        // A type check is used here instead of a cast, so an unexpected shape does not throw.
        if ( received_data is List<object>)
        {
            List < object > text_details_list = (List < object >)received_data;
            SCTextConfigManager.Instance().InitLocalizationTextFromJSON(text_details_list);
        }
            
            received_data = null;
        }
	  else
        {
            DebugLog.Log("Error : ...Loading localization config details from JSON....");
        }
    }
    
    /// <summary>
    /// Reloads the device-specific text file into SCTextConfigManager on its own, outside the full
    /// load. There is no try here, so deserialization or cast errors go to the caller instead of
    /// HandleConfigLoadingException.
    /// </summary>
    public void  LoadTextDetails()
    {
        string json = string.Empty;
        if(SCUtilities.GetDeviceType() != (int)eDeviceType.PAD)
		{
	        json = GET_CONTENT("assets/config/text_data_iphone.gz");
		}
		else
		{
			json = GET_CONTENT("assets/config/text_data_ipad.gz");
		}
        if(json.Length > 0)
        {
            // Assumes a top-level JSON array, as in the text section of LoadGameConfigFromFile.
            List < object > text_details_list = (List < object >)SCUtilities.Deserialize(json);
            SCTextConfigManager.Instance().InitFromJSON(text_details_list);
            json = null;
            text_details_list = null;
        }
        else
        {
            DebugLog.Log(string.Format("\nError : ...Loading text config details from JSON...."));
        }
    }
#endregion

}

}
