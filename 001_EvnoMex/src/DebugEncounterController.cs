/*
 * Builds a checklist of the encounter prefabs a level can use and returns the ticked ones. Show
 * finds the level in config, gathers unique prefab names across all its tours and groups, and adds
 * one cloned cell per name under content. Each toggle change flips that name in
 * selectedEncounters, and Ok hides the panel and hands that list to the callback Show stored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PBConfig;
using System.Linq;

public class DebugEncounterController : MonoBehaviour
{
    public GameObject       cell;
    public Transform        content;

    public GameObject       eventSystem;

    public delegate void Callback(List<string> encounters);

    private List<string>    selectedEncounters;
    private Callback        callback;
    
    public void Show(string levelUID, Callback callback)
    {
        gameObject.SetActive(true);
        eventSystem.SetActive(true);

        this.callback = callback;

        IConfig config      = ConfigProvider.GetConfig();
        var levels          = config.Get<LevelConfig>();
        LevelConfig level   = (LevelConfig)levels[levelUID];

        Dictionary<string, TourEncountersConfig> tourEncounter = level.TourEncounters;

        // The set drops prefabs that repeat across tours or groups, and the sort puts the cells in
        // alphabetical order.
        var set = new HashSet<string>();
        foreach (var pair1 in tourEncounter)
        {
            foreach (var group in pair1.Value.Groups)
            {
                foreach (var encounter in group.Encounters)
                {
                    set.Add(encounter.Prefab);
                }
            }
        }

        var list = set.ToList();
        list.Sort();

        selectedEncounters = new List<string>();
        foreach (var name in list)
        {
            var c = (GameObject)Instantiate(cell);
            c.SetActive(true);

            var text = c.GetComponentInChildren<Text>();
            // The label drops the first eight characters of the prefab name, so a shorter name
            // throws here.
            text.text = name.Substring(8);

            var toggle  = c.GetComponentInChildren<Toggle>();
            var name2   = name;
            // The new toggle value is ignored: each change flips the name's membership, so an
            // on/off pair cancels out.
            toggle.onValueChanged.AddListener((bool val) =>
            {
                SetValue(name2);
            });

            c.transform.SetParent(content, false);
        }

    }

    private void SetValue(string value)
    {
        if (selectedEncounters.Contains(value))
        {
            selectedEncounters.Remove(value);
        }
        else
        {
            selectedEncounters.Add(value);
        }
    }

    public void Ok()
    {
        gameObject.SetActive(false);
        callback(selectedEncounters);
    }

}
