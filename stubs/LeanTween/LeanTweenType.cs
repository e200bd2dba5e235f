// Stand-in for LeanTween's LeanTweenType: the eases a tween may take (linear, or in-out with a step back past both ends).
public enum LeanTweenType { linear, easeInOutBack }
