/*
 * Drives a modal window that shows three themed pages for an island and offers to unlock it. Init
 * stores the island, optionally swaps the button icons from a per-island prefab, sets up the
 * unlock panel and picks the appearance by island uid. OnShow then opens page 0, and each
 * ShowPanel call highlights one button, reloads the background and swaps the three text ids.
 * Appearance data lives in a static dictionary built once from three factory methods, with Arctic
 * as the fallback. Init must run before OnShow, since ShowPanel reads the appearance that Init
 * stores.
 */
using System;
using System.Collections.Generic;
using MinoVoNative.PBConfig;
using MinoVoNative.PBGame;
using PBConfig.Localization;
using UnityEngine;
using UnityEngine.UI;

public class UnbarrenController : WindowController
{
    /// <summary>
    /// Static flag set by OnShow of any instance; it is shared by all instances and this class does
    /// not clear it.
    /// </summary>
    public static bool shown = false;

    /// <summary>
    /// One button per page: button i matches page i of the appearance and icon i of the optional
    /// icons prefab.
    /// </summary>
    public UnbarrenPanelButtonController[] panelButtons;
    public AsyncRawImage backgroundRawImage; // load texture
    /// <summary>
    /// Every button first gets the normal border color, then the current page's button gets the
    /// selected one.
    /// </summary>
    public Color normalButtonColor;
    public Color selectedButtonColor;
    public LocalizedText text1;
    public LocalizedText text2;
    public LocalizedText text3;
    public UnbarrenUnlockPanelController unlockPanel;

    private Island island;

    /// <summary>
    /// A theme: the page list read by ShowPanel and the color that Init applies to text1 and text2.
    /// </summary>
    private struct Appearance
    {
        public List<PanelAppearance> panels;
        public Color32 textsColor;
    }
    /// <summary>
    /// One page: three localization ids for the text fields and the background image name passed to
    /// AsyncRawImage.Load.
    /// </summary>
    private struct PanelAppearance
    {
        public string text1;
        public string text2;
        public string text3;
        public string bgImage;
    }

    /// <summary>
    /// Keyed by island uid and built once for the class, so every window reads the same entries;
    /// copying an Appearance struct still shares its panels list, because the list is a reference.
    /// </summary>
    private static Dictionary<string, Appearance> Appearances = new Dictionary<string, Appearance>
    {
        { "Arctic", ArcticAppearance() },
        { "Dino", DinoAppearance() },
        { "Main", MainAppearance() }
    };

    private Appearance appearance;

    /// <summary>
    /// The icons prefab is looked up as UnbarrenModalIcons_ plus the uid, so uid Dino loads
    /// UnbarrenModalIcons_Dino; when no such resource exists, the buttons keep the sprites they
    /// already have.
    /// </summary>
    public void Init(Island island)
    {
        this.island = island;
        GameObject uiIconsObject = Resources.Load<GameObject>("UnbarrenModalIcons_" + island.GetUid());

        if (uiIconsObject != null)
        {
            var uiIcons = uiIconsObject.GetComponent<UnbarrenPanelIcons>();
            Sprite[] icons = uiIcons.icons;

            // The loop runs over the buttons, not the icons, so the prefab's icons array needs at
            // least as many entries as there are buttons.
            int count = panelButtons.Length;
            for (int i = 0; i < count; i++)
            {
                panelButtons[i].SetSprite(icons[i]);
            }
        }


        unlockPanel.Init(island);

        appearance = GetAppearance(island);
        // Only text1 and text2 take the theme color; text3 keeps its own color.
        text1.color = text2.color = appearance.textsColor;
    }

    public void SetDescription(string desc)
    {
    }

    /// <summary>
    /// The window always opens on the first page.
    /// </summary>
    public override void OnShow()
    {
        shown = true;
        ShowPanel(0);
    }

    public override void OnClose()
    {
        UnityEngine.Object.Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Charges through the island first, then closes the window.
    /// </summary>
    public void OnUnlockButtonClick()
    {
        island.UserPayUnlock();
        this.Close();
    }

    /// <summary>
    /// idx must be a valid index into both appearance.panels (three entries in every theme) and
    /// panelButtons. All borders are reset before the chosen one is set, so exactly one button
    /// shows the selected color.
    /// </summary>
    public void ShowPanel(int idx)
    {
        var panel = appearance.panels[idx];

        foreach(var b in panelButtons)
            b.SetBorderColor(normalButtonColor);
        panelButtons[idx].SetBorderColor(selectedButtonColor);

        // Clearing before loading drops the previous page's texture, so the unload that follows
        // can release it.
        backgroundRawImage.Clear();
        backgroundRawImage.Load(panel.bgImage);
        Resources.UnloadUnusedAssets();

        text1.SetTextId(panel.text1);
        text2.SetTextId(panel.text2);
        text3.SetTextId(panel.text3);
    }

    private void ChangeButtonBorderColor(GameObject button, Color color)
    {
        var leftImage = button.transform.Find("Empty_Circle_With_Border_P/Left");
        var rightImage = button.transform.Find("Empty_Circle_With_Border_P/Right");

        // Change border color
        if (leftImage != null && rightImage != null)
        {
            UnityEngine.UI.Image leftImg = leftImage.gameObject.GetComponent<UnityEngine.UI.Image>();
            leftImg.color = color;

            UnityEngine.UI.Image rightImg = rightImage.gameObject.GetComponent<UnityEngine.UI.Image>();
            rightImg.color = color;
        }
    }


    /// <summary>
    /// Falls back to Arctic for any uid without an entry: uid Dino gives the Dino theme, and an
    /// unknown uid such as Volcano gives Arctic.
    /// </summary>
    private static Appearance GetAppearance(Island island)
    {
        Appearance appearance;
        if (!Appearances.TryGetValue(island.GetUid(), out appearance))
        {
            appearance = Appearances["Arctic"];
        }
        return appearance;
    }

    /// <summary>
    /// Returns three pages in a fixed order whose text ids follow BARRENMODAL_FROST_Pn_TEXTm, where
    /// n is the page and m is the field.
    /// </summary>
    private static Appearance ArcticAppearance()
    {
        return new Appearance
        {
            panels = new List<PanelAppearance>
            {
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_FROST_P1_TEXT1",
                    text2 = "BARRENMODAL_FROST_P1_TEXT2",
                    text3 = "BARRENMODAL_FROST_P1_TEXT3",
                    bgImage = "UnbarrenModal_Frost_Build_BG@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_FROST_P2_TEXT1",
                    text2 = "BARRENMODAL_FROST_P2_TEXT2",
                    text3 = "BARRENMODAL_FROST_P2_TEXT3",
                    bgImage = "UnbarrenModal_Frost_Discover_BG@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_FROST_P3_TEXT1",
                    text2 = "BARRENMODAL_FROST_P3_TEXT2",
                    text3 = "BARRENMODAL_FROST_P3_TEXT3",
                    bgImage = "UnbarrenModal_Frost_Expand_BG@2x.jpg"
                }
            },
            textsColor = new Color32(0, 171, 209, 255)
        };
    }
    /// <summary>
    /// Same three-page layout as Arctic, with DINO ids and Dino backgrounds.
    /// </summary>
    private static Appearance DinoAppearance()
    {
        return new Appearance
        {
            panels = new List<PanelAppearance>
            {
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_DINO_P1_TEXT1",
                    text2 = "BARRENMODAL_DINO_P1_TEXT2",
                    text3 = "BARRENMODAL_DINO_P1_TEXT3",
                    bgImage = "UnbarrenModal_Dino_Build_BG@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_DINO_P2_TEXT1",
                    text2 = "BARRENMODAL_DINO_P2_TEXT2",
                    text3 = "BARRENMODAL_DINO_P2_TEXT3",
                    bgImage = "UnbarrenModal_Dino_Discover_BG@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_DINO_P3_TEXT1",
                    text2 = "BARRENMODAL_DINO_P3_TEXT2",
                    text3 = "BARRENMODAL_DINO_P3_TEXT3",
                    bgImage = "UnbarrenModal_Dino_Expand_BG@2x.jpg"
                }
            },
            textsColor = new Color32(228, 171, 61, 255)
        };
    }
    /// <summary>
    /// Same layout again, with MAIN ids, hub backgrounds and black text.
    /// </summary>
    private static Appearance MainAppearance()
    {
        return new Appearance
        {
            panels = new List<PanelAppearance>
            {
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_MAIN_P1_TEXT1",
                    text2 = "BARRENMODAL_MAIN_P1_TEXT2",
                    text3 = "BARRENMODAL_MAIN_P1_TEXT3",
                    bgImage = "UnbarrenModal_Hub_Vehicles_BG_v2@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_MAIN_P2_TEXT1",
                    text2 = "BARRENMODAL_MAIN_P2_TEXT2",
                    text3 = "BARRENMODAL_MAIN_P2_TEXT3",
                    bgImage = "UnbarrenModal_Hub_Island_BG_v2@2x.jpg"
                },
                new PanelAppearance
                {
                    text1 = "BARRENMODAL_MAIN_P3_TEXT1",
                    text2 = "BARRENMODAL_MAIN_P3_TEXT2",
                    text3 = "BARRENMODAL_MAIN_P3_TEXT3",
                    bgImage = "UnbarrenModal_Hub_Buildings_BG_v2@2x.jpg"
                }
            },
            textsColor = Color.black
        };
    }
}
