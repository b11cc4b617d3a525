// Stand-in for DOTween's Ease, LoopType and RotateMode enums and its TweenCallback delegate.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Every ease runs linear here; only the end values matter to the game.</summary>
    public enum Ease
    {
        Linear,
        OutBack,
        InElastic,
        OutElastic,
        OutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum RotateMode
    {
        Fast
    }
}
