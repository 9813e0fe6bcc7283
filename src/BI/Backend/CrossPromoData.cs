/*
 * Plain data holder pairing an image URL and bundle ID with a Unity Sprite.
 */
using UnityEngine;

namespace BI.Backend{
    public class CrossPromoData  {
        
        public string imageURL;
        public Sprite sprite;
        public string bundleID;
    }
}
