using System;

/// <summary>
/// One achievement: its id, which is the number of its game mode, and whether it is unlocked.
/// </summary>
[Serializable]
public class AchievementItem
{
    public int id;
    public bool unlocked;
}
