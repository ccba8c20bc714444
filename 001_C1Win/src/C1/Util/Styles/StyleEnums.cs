/*
 * Enumerations of style attribute names and of alignment, rotation, gradient and hatch values.
 * Style turns a StyleAttributesEnum member into its name with ToString to key its attributes.
 */
namespace C1.Util.Styles
{

public enum StyleAttributesEnum
{
	BackColor, ForeColor, Opaque, Font, Wrap, Margins, Padding, Border, AlignHorz, AlignVert, AlignImage,
	Spacing, Rotation, BackColor2, GradientStyle, HatchStyle, Trimming
} 

public enum AlignHorzEnum
{
	General, Near, Center, Far
} 

public enum AlignVertEnum
{
	Top, Center, Bottom
} 

public enum AlignImageEnum
{
	Left, Right, Top, Bottom, Center, Scale, Stretch, Tile, Hide
} 

public enum RotationEnum
{
	Rotate0 = 0, Rotate90 = 1, Rotate180 = 2, Rotate270 = 3
} 

public enum GradientStyleEnum
{
	None
} 

public enum HatchStyleEnum
{
	None
} 

} 
