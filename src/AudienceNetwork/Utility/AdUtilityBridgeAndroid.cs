/*
 * Gives the screen size in device pixels, and in points by dividing those pixels by the dpi-based
 * factor that convert returns.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridgeAndroid : AdUtilityBridge
    {
        public override double deviceWidth()
        {
            return Screen.width;
        }

        public override double deviceHeight()
        {
            return Screen.height;
        }

        public override double width()
        {
            // For a 1080-pixel-wide screen at 480 dpi, convert gives 3, so width returns 360.
            return deviceWidth() / convert(deviceWidth());
        }

        public override double height()
        {
            return deviceHeight() / convert(deviceHeight());
        }

        /// <summary>
        /// Device pixels per point, a point being one pixel at Android's 160 dpi.
        /// </summary>
        public override double convert(double deviceSize)
        {
            return Screen.dpi / 160;
        }
    }
}
