/*
 * Builds a set of fake gift drops, hands them to a WorldDropsManager added at runtime, and shows
 * the newest drop in the gift stack controller. Awake generates the gifts, stores them on the
 * player's museum, wires the manager and controller, installs a local test user and listens for
 * accepted gifts so they are removed from the manager. OnEnable waits a quarter second, then reads
 * the drops back from the manager and shows the last one. OnResetGifts regenerates the list and
 * pushes it into the manager before showing it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static MinoVo.Social;
using PBGame;
using UnityEngine;

public class GiftStackTester : MonoBehaviour {

    public SocialGiftStackController stackController;

    WorldDropsManager worldDropsManager;
    PBWorldDrops dropDOs;
    public int numberOfGifts = 4;

    void Awake() {
        GeneralManager gm = GeneralManager.Instance;

        // GenerateGifts has to run first because dropDOs is null until it builds the list that is
        // put on the museum.
        GenerateGifts();

        gm.Player.Museum.WorldDrops = dropDOs;

        worldDropsManager = gameObject.AddComponent<WorldDropsManager>();
        worldDropsManager.SetTimeManager(gm.TimeManager);
        // The manager gets an empty island list, so it holds only the generated drops.
        worldDropsManager.islands = new List<IslandDropsManager>().ToArray();
        stackController.Init(worldDropsManager, gm.SocialGiftManager);
        // The stack stays hidden until OnShowGifts or OnResetGifts finds at least one drop.
        stackController.gameObject.SetActive(false);

        User user = new User("testing", "Dev", string.Empty, null, null, null, null);
        MinoVo.Social.localUser = user;

        NotificationCenter.OnAcceptGift += OnAcceptGift;
    }

    void OnEnable() {
        StartCoroutine(ShowGifts());
    }

    IEnumerator ShowGifts() {

        yield return new WaitForSeconds(0.25f);

        OnShowGifts();
    }

    public void OnShowGifts() {

        // The drops are read back from the manager rather than taken from the local list, so what
        // is shown is what the manager holds.
        this.dropDOs = worldDropsManager.dropDOs;

        // With no drops left nothing is shown; otherwise the last drop in the list is the one
        // displayed.
        if (this.dropDOs.Drops.Count > 0) {
            stackController.SetWorldDrop(this.dropDOs.Drops[this.dropDOs.Drops.Count-1]);
            stackController.Show();
        }
    }

    public void OnResetGifts() {

        GenerateGifts();

        // The new list replaces the manager's drops before flushDropsDo runs, so the reset works
        // on the freshly generated gifts.
        worldDropsManager.dropDOs = this.dropDOs;
        worldDropsManager.flushDropsDo();

        if (this.dropDOs.Drops.Count > 0) {
            stackController.SetWorldDrop(this.dropDOs.Drops[this.dropDOs.Drops.Count-1]);
            stackController.Show();
        }

    }

    private void GenerateGifts() {
        dropDOs = new PBWorldDrops();
        dropDOs.Drops = new List<PBWorldDrop>();

        for (int i = 0; i < numberOfGifts; i++) {
            PBWorldDrop drop = new PBWorldDrop();
            drop.Type = (int)PBWorldDrop.DropType.Gift;
            // For i = 7 this gives from "user_7", thumbnail "Social_Avatar_02" (1 + 7 % 6 = 2,
            // padded to two digits) and date "12347".
            drop.Data =  new Dictionary<string, string>{ {"from",string.Format("user_{0}",i)},
                {"from_name",string.Format("User {0}",i)},
                {"from_thumbnail",string.Format("Social_Avatar_{0:00}",1+i%6)},
                {"date",string.Format("1234{0}",i)}
            };
            dropDOs.Drops.Add(drop);
        }
    }

    void OnAcceptGift(PBWorldDrop drop)
    {
        worldDropsManager.RemoveDrop(drop);
    }
}
