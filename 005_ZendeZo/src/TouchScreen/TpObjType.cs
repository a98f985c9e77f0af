/*
 * Numbers the touch screen object kinds consecutively from 0 to 9, with no gaps, and Nothing as
 * the last value, 9.
 */
using ConfigLoader;

namespace ZendeZo.TouchScreen
    {
    public enum TpObjType
        {
        Touch_Label = 0,
        Touch_SignalLabel = 1,
        Touch_ValueLabel = 2,
        Touch_Image = 3,
        Touch_SignalImage = 4,
        Touch_NavigateButton = 5,
        Touch_SignalButton = 6,
        Touch_ValueSet = 7,
        Touch_UrlButton = 8,
        Nothing = 9
        }
    }
