/*
 * Maps each tile type to a fixed opaque colour; any type without a case of its own, including a
 * value outside the named ones, falls to opaque white.
 */
using UnityEngine;

/// <summary>
/// Tile colours by type, the same colours GameController.EditChromaTextColor gives the title.
/// </summary>
public static class ColorManager
{
	public static Color32 GetColorByQuadType(Quad.Type type)
	{
		switch (type) {
		case Quad.Type.RED:
			return new Color32(0xB7, 0x1C, 0x1C, 255);
		case Quad.Type.GREEN:
			return new Color32(0x68, 0x9F, 0x38, 255);
		case Quad.Type.YELLOW:
			return new Color32(0xFB, 0xC0, 0x2A, 255);
		case Quad.Type.BLUE:
			return new Color32(0x15, 0x65, 0xC0, 255);
		case Quad.Type.PURPLE:
			return new Color32(0x95, 0x75, 0xCD, 255);
		case Quad.Type.ORANGE:
			return new Color32(0xEF, 0x6C, 0x00, 255);
		default:
			return new Color32(255, 255, 255, 255);
		}
	}
}
