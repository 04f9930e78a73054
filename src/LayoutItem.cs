/*
 * Serializable entry pairing an id with a Quad type.
 */
using System;

[Serializable]
public class LayoutItem
{
    public int id;
    public Quad.Type type;
}
