/*
 * Serializable list of levels read from the level data file.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LevelData
{
    public List<LevelItem> items;
}
