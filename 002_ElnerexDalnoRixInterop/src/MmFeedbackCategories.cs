/*
 * Numbers feedback categories from 0 to 24 without gaps, with None at 0 and bound members naming
 * the first and last.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFeedbackCategories
	{
		/// <summary>
		/// Because None is 0, it is also the value an unset field of this type holds.
		/// </summary>
		MmFeedbackCategoryNone = 0,
		MmFeedbackCategoryActivities = 1,
		MmFeedbackCategoryMapTemplates = 2,
		MmFeedbackCategoryMapExports = 3,
		MmFeedbackCategoryMapImports = 4,
		MmFeedbackCategoryMapObjects = 5,
		MmFeedbackCategoryAddIns = 6,
		MmFeedbackCategoryColorSchemes = 7,
		MmFeedbackCategoryRemotePlaces = 8,
		MmFeedbackCategorySidePanes = 9,
		MmFeedbackCategoryUIRibbon = 10,
		MmFeedbackCategoryUIStatusBar = 11,
		MmFeedbackCategoryUIQAT = 12,
		MmFeedbackCategoryUIContextMenu = 13,
		MmFeedbackCategoryUIAccelerator = 14,
		MmFeedbackCategoryUIButtons = 15,
		MmFeedbackCategoryUIQuickAddButtons = 16,
		MmFeedbackCategoryUIMapLayoutGallery = 17,
		MmFeedbackCategoryMagicMarkup = 18,
		MmFeedbackCategoryTopicFormattingOptions = 19,
		MmFeedbackCategoryTutorials = 20,
		MmFeedbackCategoryElnerexTasks = 21,
		MmFeedbackCategoryCoedit = 22,
		MmFeedbackCategoryLicense = 23,
		MmFeedbackCategoryDeckExports = 24,

		/// <summary>
		/// UPPER aliases DeckExports at 24, so a category added after it stays outside the range
		/// unless UPPER is moved.
		/// </summary>
		MM_FEEDBACK_CATEGORIES_LOWER_ENUM = MmFeedbackCategoryNone,
		MM_FEEDBACK_CATEGORIES_UPPER_ENUM = MmFeedbackCategoryDeckExports
	}
}
