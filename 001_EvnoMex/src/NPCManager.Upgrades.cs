using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class NPCManager
{
	/// <summary>
	/// Every CHECK_INTERVAL seconds, each NPC without a building dialog is handed the first of its
	/// finished buildings that has a dialog waiting, so tapping the NPC's bubble opens that dialog.
	/// </summary>
	private IEnumerator CheckUpgrades()
	{
		while (true)
		{
			yield return new WaitForSeconds(CHECK_INTERVAL);
			foreach (KeyValuePair<string, PersonaAI> npc in npcGameObjects)
			{
				List<IDialogRequired> buildings;
				if (npc.Value.buildingDialog != null || !npcIdBuildings.TryGetValue(npc.Key, out buildings))
				{
					continue;
				}
				foreach (IDialogRequired building in buildings)
				{
					if (building.GetDialog() != null && building.IsFinished())
					{
						npc.Value.buildingDialog = building;
						npc.Value.dialog = building.GetDialog();
						break;
					}
				}
			}
		}
	}
}
