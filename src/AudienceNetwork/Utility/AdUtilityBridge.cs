/*
 * Gives Audience Network screen sizes and a size conversion factor through one shared Instance,
 * chosen when the class is first used. The macOS editor gets this class with its fixed values, and
 * every other platform gets the Android bridge.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridge : IAdUtilityBridge
    {

        internal AdUtilityBridge() { }
        
        /// <summary>
        /// The static initializer sets this once, so the platform check runs a single time.
        /// </summary>
        public static readonly IAdUtilityBridge Instance = createInstance();
        
        private static IAdUtilityBridge createInstance()
        {
            if (Application.platform != RuntimePlatform.OSXEditor)
                return new AdUtilityBridgeAndroid();
            else
                return new AdUtilityBridge();
        }

        public virtual double deviceWidth()
        {
            return 2208;
        }

        public virtual double deviceHeight()
        {
            return 1242;
        }

        public virtual double width()
        {
            return 1104;
        }

        public virtual double height()
        {
            return 621;
        }

        /// <summary>
        /// A fixed factor matching the sizes above, e.g. width 1104 × 2 = 2208 device width.
        /// </summary>
        public virtual double convert(double deviceSize)
        {
            return 2;
        }

        /// <summary>
        /// The fixed values need no setup, so this does nothing.
        /// </summary>
        public virtual void prepare()
        {

        }
    }
}
