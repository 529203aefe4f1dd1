// Stand-in for the GoodAd advertising SDK (com.revolab.goodad.GoodAdBinding): shows nothing and
// logs what it was asked.
using UnityEngine;

namespace com.revolab.goodad
{
    public static class GoodAdBinding
    {
        public static void InitializeSetting() { Debug.Log("[goodad] InitializeSetting"); }
        public static void showRandom() { Debug.Log("[goodad] showRandom"); }
        public static void showMovie() { Debug.Log("[goodad] showMovie"); }
        public static void showFullscreen() { Debug.Log("[goodad] showFullscreen"); }
    }
}
