/*
 * Indexes dialog configs by NPC id and category at construction, then turns a chosen config into a
 * DialogStep when it passes its show-count limits and its optional Lua predicate. Lifetime and
 * per-session counts come from IPlayer. MarkDialogAsRead raises the lifetime count, while
 * IncrementDialogsShown raises a daily total. The index is built once from the config given to the
 * constructor, so SetConfig does not rebuild it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using PBConfig;

public class DialogManager : IConfigRequired
{
	/// <summary>
	/// NPC id, then category as an int, then that category's configs in the order AddSorted keeps.
	/// </summary>
	IDictionary<string, IDictionary<int, List<DialogConfig>>> dialogDB;
	IConfig config;
	LuaManager luaManager;
	IPlayer player;

	Random random;

	public DialogManager( IConfig config, LuaManager luaManager, IPlayer player)
	{
		this.config = config;
		this.luaManager = luaManager;
		this.player = player;
		random = new Random ();
		GenerateDialogDB ();
	}

	public void SetConfig(IConfig config)
	{
		this.config = config;
	}

	public void SetLuaManager(LuaManager luaManager)
	{
		this.luaManager = luaManager;
	}

	public DialogStep GetDialog( string NPCId, DialogCategory category, IDictionary<string, object> variables = null)
	{
		DialogStep dialogStep = null;
		if(dialogDB.ContainsKey(NPCId))
		{
			IDictionary<int, List<DialogConfig>> categoryDB = dialogDB[NPCId];
			if(categoryDB.ContainsKey((int)category))
			{
				List<DialogConfig> configList = categoryDB[(int)category];

				// The upper bound of random.Next is exclusive, so index falls in 0..Count-1. A
				// list is only created together with its first config, so Count is at least 1.
				int index = random.Next (0, configList.Count);
				DialogConfig dialogConfig = configList [index];
				//this is not a complete evaluation
				//index may pick a dialog that doesnt satisfy, maybe we should consider this
				if( dialogConfig.MaxShowTimes == 0 || GetShownTimes(dialogConfig.Uid) < dialogConfig.MaxShowTimes )
				{
					// A limit of 0 means unlimited. For example, MaxShowTimesPerSession 2 with 2
					// recorded shows this session rejects the pick.
					if( dialogConfig.MaxShowTimesPerSession == 0 || GetShownTimesPerSession(dialogConfig.Uid) < dialogConfig.MaxShowTimesPerSession )
					{
						// The predicate goes to Lua, with the caller's variables, only when one is
						// set.
						if( string.IsNullOrEmpty (dialogConfig.Predicate) || 
							( !string.IsNullOrEmpty (dialogConfig.Predicate) && luaManager.EvaluateExpression(dialogConfig.Predicate, variables)) )
						{
							dialogStep = new DialogStep(dialogConfig.Uid,
								dialogConfig.Title, dialogConfig.Text, category, dialogConfig.Important, this, dialogConfig.TakeMeThereParam, dialogConfig.TakeMeThereUid);
						}
					}
				}
			}
		}
		return dialogStep;
	}

	public DialogStep GetSpecificDialog( string NPCId, DialogCategory category, IDictionary<string, object> variables = null)
	{
		DialogStep dialogStep = null;
		if(dialogDB.ContainsKey(NPCId))
		{
			IDictionary<int, List<DialogConfig>> categoryDB = dialogDB[NPCId];
			if(categoryDB.ContainsKey((int)category))
			{
				List<DialogConfig> configList = categoryDB[(int)category];
				// Every config is tested and the last one whose predicate passes wins. Show limits
				// are not checked here.
				foreach( DialogConfig dialogConfig in configList )
				{
					if( string.IsNullOrEmpty (dialogConfig.Predicate) || 
						( !string.IsNullOrEmpty (dialogConfig.Predicate) && luaManager.EvaluateExpression(dialogConfig.Predicate, variables)) )
					{
						dialogStep = new DialogStep(dialogConfig.Uid,
							dialogConfig.Title, dialogConfig.Text, category, dialogConfig.Important, this, dialogConfig.TakeMeThereParam, dialogConfig.TakeMeThereUid);
					}
				}
			}
		}
		return dialogStep;
	}

	private void GenerateDialogDB()
	{
		dialogDB = new Dictionary<string, IDictionary<int, List<DialogConfig>>>();
		IDictionary configs = config.Get<DialogConfig>();

		foreach (DialogConfig dialogConfig in configs.Values) {
			IDictionary<int, List<DialogConfig>> categoryDB;

			// A missing NPC entry or category entry is detected by the KeyNotFoundException from
			// the indexer. The entry is then created with this config as its first element.
			try{
				categoryDB = dialogDB[dialogConfig.NPCId];
				try{
					categoryDB[dialogConfig.Category].AddSorted(dialogConfig);
				}
				catch (KeyNotFoundException ){
					List<DialogConfig> list = new List<DialogConfig>();
					list.AddSorted(dialogConfig);
					categoryDB[dialogConfig.Category] = list;
				}
			}
			catch (KeyNotFoundException ){
				categoryDB = new Dictionary<int, List<DialogConfig>>();
				List<DialogConfig> list = new List<DialogConfig>();
				list.AddSorted(dialogConfig);
				categoryDB[dialogConfig.Category] = list;
				dialogDB[dialogConfig.NPCId] = categoryDB;
			}
		}
	}

	private int GetShownTimesPerSession(string Uid)
	{
		int times = 0;
		// A Uid not seen before reads as 0, and 0 is stored for it in the player's session map.
		try{
			times = player.DialogsShownSession[Uid];
		}
		catch( KeyNotFoundException )
		{
			player.DialogsShownSession[Uid] = 0;
		}

		return times;
	}

	private int GetShownTimes(string Uid)
	{
		int times = 0;
		// Same pattern as the session lookup, but against the lifetime map.
		try{
			times = player.DialogsShown[Uid];
		}
		catch( KeyNotFoundException )
		{
			player.DialogsShown[Uid] = 0;
		}
		
		return times;
	}

	public void MarkDialogAsRead(string Uid)
	{
		// Only the lifetime count grows here. A Uid not seen before starts at 1.
		try{
			player.DialogsShown[Uid]++;
		}
		catch( KeyNotFoundException )
		{
			player.DialogsShown[Uid] = 1;
		}
	}

	/// <summary>
	/// Dialog.NextStep calls this the first time a dialog is advanced.
	/// </summary>
	public void IncrementDialogsShown()
	{
		player.DialogsShownToday++;
	}
}
