// The callback an animation calls when it ends, with the animation element.
global using AnimationDidEndSelector = System.Action<object>;
