/*
 * Serializable list of layout entries for a level.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LayoutData
{
    public List<LayoutItem> items;
}
