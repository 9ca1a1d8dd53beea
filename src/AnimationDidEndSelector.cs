// The animation player's end callback, as the scenes name it: it gets the animation element that ended.
global using AnimationDidEndSelector = System.Action<object>;
