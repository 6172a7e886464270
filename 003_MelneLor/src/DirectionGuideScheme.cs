using System;

/// <summary>
/// Twelve guides, one every 30 degrees counter-clockwise from +x, starting at 0.
/// </summary>
public class DirectionGuideScheme
{
    public DirectionGuide[] Guides;

    /// <summary>
    /// The guide nearest the angle; angle runs from -15 degrees up to 345 (BaseMap wraps it).
    /// </summary>
    public DirectionGuide GetGuide(float angle)
    {
        int index = (int)Math.Floor((angle + Math.PI / 12) / (Math.PI / 6));
        index = ((index % Guides.Length) + Guides.Length) % Guides.Length;
        return Guides[index];
    }
}
