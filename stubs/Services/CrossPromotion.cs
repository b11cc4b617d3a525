// Stand-in for CrossPromotion, the studio's cross-promotion panel plug-in: no promotion data can be had here,
// so it never loads and never shows a panel.
public class CrossPromotion
{
    public static readonly CrossPromotion Instance = new CrossPromotion();

    public bool IsDataLoaded;

    public void ShowCrossPromotionalPanel(float delay)
    {
    }
}
