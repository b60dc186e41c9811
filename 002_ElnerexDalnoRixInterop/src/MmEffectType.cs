/*
 * Numbers the kinds of formatting or task effect from 0 to 17 by position, with bound members at
 * both ends.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmEffectType
	{
		MmEffectTypeFillColor = 0,
		/// <summary>
		/// Members after the first take their numbers from their position, so inserting one shifts
		/// every later value; TaskResource is 17 at present.
		/// </summary>
		MmEffectTypeLineColor,
		MmEffectTypeShape,
		MmEffectTypeFontSize,
		MmEffectTypeFontBoldStyle,
		MmEffectTypeFontItalicStyle,
		MmEffectTypeFontUnderlineStyle,
		MmEffectTypeFontStrikethroughStyle,
		MmEffectTypeFontColor,
		MmEffectTypeTopicIcon,
		MmEffectTypeTopicStyle,
		MmEffectTypeTopicTextLabel,
		MmEffectTypeTaskPriority,
		MmEffectTypeTaskStart,
		MmEffectTypeTaskDeadline,
		MmEffectTypeTaskPercentage,
		MmEffectTypeAttribute,
		MmEffectTypeTaskResource,

		MM_EFFECT_TYPE_LOWER_ENUM = MmEffectTypeFillColor,
		MM_EFFECT_TYPE_UPPER_ENUM = MmEffectTypeTaskResource
	}
}
