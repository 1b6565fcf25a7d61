// Stand-ins for the asset-store libraries that easy calls: EasyFontTextMesh, EnergyBar, FinalIK's
// HitReaction, CameraShake and HOTween. Only the called members; nothing is drawn, shaken or animated.
using System.Collections.Generic;
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text;
}

public class EnergyBar : MonoBehaviour
{
    public int valueCurrent;

    public void SetValueCurrent(int value)
    {
        valueCurrent = Mathf.Clamp(value, 0, 100);
    }
}

namespace RootMotion.FinalIK.Demos
{
    public class HitReaction : MonoBehaviour
    {
        public Rigidbody[] hitPoints;
        public Transform debugWeapon;
    }
}

namespace ThinksquirrelSoftware.Utilities
{
    // A camera effect, not rebuilt: it says which shake it was asked for and calls the callback.
    public class CameraShake : MonoBehaviour
    {
        public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float guiShakeModifier, bool multiplyByTimeScale, System.Action callback)
        {
            Debug.Log("Shake " + numberOfShakes + " times, distance " + distance);
            if (callback != null) callback();
        }
    }
}

namespace Holoville.HOTween
{
    public enum EaseType { EaseInOutBounce }
    public enum LoopType { Yoyo }

    public class TweenParms
    {
        internal List<(string name, object end, bool relative)> props = new List<(string, object, bool)>();

        public TweenParms Prop(string propName, object endVal, bool isRelative)
        {
            props.Add((propName, endVal, isRelative));
            return this;
        }

        public TweenParms Ease(EaseType easeType) { return this; }
        public TweenParms Loops(int loops, LoopType loopType) { return this; }
    }

    public static class HOTween
    {
        // Sets each named field of the target to its end value (relative: added); the
        // motion in between is not rebuilt.
        public static void To(object target, float duration, TweenParms parms)
        {
            foreach (var prop in parms.props)
            {
                var field = target.GetType().GetField(prop.name);
                dynamic end = prop.end;
                dynamic start = field.GetValue(target);
                field.SetValue(target, prop.relative ? start + end : end);
            }
        }
    }
}
