/*
 * A plain bundle of fog tween settings: the easing curve, the attenuation distance and the
 * duration.
 */
using DG.Tweening;

namespace ElleLia.VF.Events.Logic
{
    public struct FogParameters
    {
        public Ease FogEase;
        public float FogAttenuationDistance;
        public float FogDuration;
    }
}
