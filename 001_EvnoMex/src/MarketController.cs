/*
 * Shows the market window's category buttons. Each show hides every button, then fills one button
 * per category from the market manager. A button's selection closes this window and opens that
 * category's modal. Awake takes the manager from GeneralManager before any show.
 */
using System.Collections.Generic;
using PBConfig;
public class MarketController : WindowController, IMarketManagerRequired
{
    public MarketCategoryButtonController[] categoriesButton;

    private IMarketManager marketManager;

    private void Awake()
    {
        SetMarketManager(GeneralManager.Instance.MarketManager);
    }

    public void SetMarketManager(IMarketManager marketManager)
    {
        this.marketManager = marketManager;
    }

    public override void OnShow()
    {
        HideAllCategories();
        ShowAllCategories();
    }

    private void ShowAllCategories()
    {
        List<MarketCategoryConfig> categories = marketManager.GetCategories();
        int count = 0;
        foreach(MarketCategoryConfig c in categories)
        {
            // Buttons are used in category order, so the array needs at least as many entries as
            // there are categories; leftover buttons stay hidden by HideAllCategories.
            MarketCategoryButtonController mcbc = categoriesButton[count++];
            mcbc.gameObject.SetActive(true);
            mcbc.SetCategory(c);
            mcbc.RefreshScreen();
            // Removing before adding keeps a single handler per button when the window is shown
            // again.
            mcbc.OnSelect -= OnSelectCategory;
            mcbc.OnSelect += OnSelectCategory;
        }
    }

    private void HideAllCategories()
    {
        foreach (MarketCategoryButtonController c in categoriesButton)
        {
            c.gameObject.SetActive(false);
        }
    }

    private void OnSelectCategory(MarketCategoryConfig c)
    {
        Close();
        dialogModalManager.ShowMarketCategoryModal(c.Uid);
    }
}
