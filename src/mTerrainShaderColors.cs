/*
 * Groups a start, peak and end colour set for each of the alpha, blue, green and red channels.
 */
using System;


[Serializable]
public class mTerrainShaderColors
{
    public mColorValues AlphaChannelColor;
    public mColorValues BlueChannelColor;
    public mColorValues GreenChannelColor;
    public mColorValues RedChannelColor;
}
