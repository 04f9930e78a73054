/*
 * Converts achievements between the list form stored in JSON and a dictionary keyed by id; both
 * directions pass the same item objects along rather than copies, so a change to an item shows in
 * both forms.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Root of achievementsData.json and the saved list form of PlayerData.dicAchievements.
/// </summary>
[Serializable]
public class AchievementData
{
    public List<AchievementItem> items;

    public static Dictionary<int, AchievementItem> ConvertToDictionary(AchievementData data)
    {
        Dictionary<int, AchievementItem> dictionary = new Dictionary<int, AchievementItem>();
        foreach (AchievementItem item in data.items)
        {
            // Add throws on a repeated id, so a list that names one id twice fails to convert.
            dictionary.Add(item.id, item);
        }
        return dictionary;
    }

    public static AchievementData ConvertToList(Dictionary<int, AchievementItem> dictionary)
    {
        AchievementData data = new AchievementData();
        data.items = new List<AchievementItem>(dictionary.Values);
        return data;
    }
}
