/*
 * Declares the screen-size queries, the pixel-to-point conversion and the preparation step that a
 * platform bridge supplies.
 */
namespace AudienceNetwork.Utility
{
    internal interface IAdUtilityBridge
    {
        double deviceWidth();

        double deviceHeight();

        double width();

        double height();

        double convert(double deviceSize);

        void prepare();
    }
}
