/*
 * Serializable description of one level: grid size, records, flags and layout.
 */
using System;

[Serializable]
public class LevelItem
{
    public int id, numberOfRows,numberOfColumns,minMoves;
    public int numberOfStars,espaceSize,positionX,positionY;
    public string name;
    public double clearTime, minClearTime;
    public bool cleared, unlocked;
    public LayoutData layout;
}
