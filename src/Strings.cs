/*
 * Keeps the game's display text in the Strings namespace: task descriptions, the date format the
 * Gantt rows use, goal statements, hotspot texts, popup and error messages, a title and button
 * captions. Text that depends on an enum value is either a dictionary keyed by that enum or a run
 * of constants matched to the enum's values by letter.
 */
using System.Collections.Generic;

namespace Strings
{
    /// <summary>
    /// One constant for each ETaskIDs value from TaskA to TaskV, matched only by the letter in its
    /// name. None has no description, since it marks the absence of a dependency rather than a
    /// task.
    /// </summary>
    public static class GanttChartTaskStrings
    {
        public const string TaskADescription = "Agree the project's aims";
        public const string TaskBDescription = "Name the team";
        public const string TaskCDescription = "Survey the site";
        public const string TaskDDescription = "Draw up the budget";
        public const string TaskEDescription = "Choose the suppliers";
        public const string TaskFDescription = "Plan the work";
        public const string TaskGDescription = "Order the materials";
        public const string TaskHDescription = "Brief the team";
        public const string TaskIDescription = "Prepare the site";
        public const string TaskJDescription = "Train the staff";
        public const string TaskKDescription = "Build the frame";
        public const string TaskLDescription = "Fit the services";
        public const string TaskMDescription = "Close in the building";
        public const string TaskNDescription = "Inspect the services";
        public const string TaskODescription = "Finish the interior";
        public const string TaskPDescription = "Test the systems";
        public const string TaskQDescription = "Tidy the site";
        public const string TaskRDescription = "Check the snag list";
        public const string TaskSDescription = "Sign off the tests";
        public const string TaskTDescription = "Furnish the rooms";
        public const string TaskUDescription = "Hand over the keys";
        public const string TaskVDescription = "Review the project";
    }

    public static class DateFormatting
    {
        /// <summary>
        /// Day first, then month and four-digit year; capital MM is the month, because lowercase mm
        /// means minutes in .NET. The slash stands for the current culture's date separator, so
        /// GanttChartDataRow's dates may show a different separator under some cultures.
        /// </summary>
        public const string EnUK = "dd/MM/yyyy";
    }

    /// <summary>
    /// Matches EGoalDefinitions by letter, from GoalStringA with DefinitionA to GoalStringL with
    /// DefinitionL, twelve in all.
    /// </summary>
    public static class GoalDefinitionStrings
    {
        public const string GoalStringA = "Deliver the project on time";
        public const string GoalStringB = "Keep within the budget";
        public const string GoalStringC = "Meet the customer's needs";
        public const string GoalStringD = "Reduce waste";
        public const string GoalStringE = "Keep everyone safe";
        public const string GoalStringF = "Improve quality";
        public const string GoalStringG = "Communicate clearly";
        public const string GoalStringH = "Develop the team's skills";
        public const string GoalStringI = "Use resources well";
        public const string GoalStringJ = "Learn from mistakes";
        public const string GoalStringK = "Plan ahead";
        public const string GoalStringL = "Share progress often";
    }

    /// <summary>
    /// The text of one place on the hotspot map.
    /// </summary>
    public class HotSpotText
    {
        public string PreviewTitle;
        public string PreviewContent;
        public string MainContent;

        /// <summary>
        /// All three arguments are strings taken by position, so swapping two of them still
        /// compiles but puts the wrong text in those fields.
        /// </summary>
        public HotSpotText(string previewTitle, string previewContent, string mainContent)
        {
            PreviewTitle = previewTitle;
            PreviewContent = previewContent;
            MainContent = mainContent;
        }
    }

    public static class MapHotSpotContent
    {
        /// <summary>
        /// Covers every ELocationIds value from LocationA to LocationJ. Being static readonly stops
        /// the field from being reassigned, but the dictionary itself can still be changed at run
        /// time; reading a missing key with the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ELocationIds, HotSpotText> HotSpotContent = new Dictionary<ELocationIds, HotSpotText>
        {
            { ELocationIds.LocationA, new HotSpotText("Reception", "Where visitors sign in.", "Reception greets every visitor and keeps the signing-in book.") },
            { ELocationIds.LocationB, new HotSpotText("Factory Floor", "Where the products are made.", "The factory floor runs the belts and machines that make the products.") },
            { ELocationIds.LocationC, new HotSpotText("Warehouse", "Where stock is kept.", "The warehouse stores raw materials and finished products.") },
            { ELocationIds.LocationD, new HotSpotText("Offices", "Where the planning is done.", "The offices hold the managers who plan the work.") },
            { ELocationIds.LocationE, new HotSpotText("Canteen", "Where staff take their breaks.", "The canteen serves meals to the staff.") },
            { ELocationIds.LocationF, new HotSpotText("Loading Bay", "Where lorries are loaded.", "The loading bay sends finished products out to customers.") },
            { ELocationIds.LocationG, new HotSpotText("Workshop", "Where machines are mended.", "The workshop repairs and services the factory's machines.") },
            { ELocationIds.LocationH, new HotSpotText("Training Room", "Where staff learn new skills.", "The training room hosts courses for new and current staff.") },
            { ELocationIds.LocationI, new HotSpotText("Car Park", "Where staff park.", "The car park has spaces for staff and visitors.") },
            { ELocationIds.LocationJ, new HotSpotText("Laboratory", "Where products are tested.", "The laboratory tests samples of every batch for quality.") }
        };
    }

    /// <summary>
    /// Header and body texts for the score and time-up popups.
    /// </summary>
    public static class PopupTextStrings
    {
        public const string ScoreHeader = "SCORE (RESULTS)";
        public const string TimeUpHeader = "Time Up";
        public const string TimeUpBody = "You have run out of time.";
    }

    public static class ErrorPopup
    {
        /// <summary>
        /// Has a message for all six EFactoryErrorTypes values, so an indexer lookup with any error
        /// type the error popup event carries finds its text.
        /// </summary>
        public static readonly Dictionary<EFactoryErrorTypes, string> FactoryErrorStrings = new Dictionary<EFactoryErrorTypes, string>
        {
            { EFactoryErrorTypes.BlockedCardboard, "Move the cardboard on before adding more." },
            { EFactoryErrorTypes.BlockedMetal, "Move the metal on before adding more." },
            { EFactoryErrorTypes.BlockedCuttingMachine, "The cutting machine is full. Cut the metal first." },
            { EFactoryErrorTypes.BlockedFittingMachine, "The fitting machine is full. Fit the piece first." },
            { EFactoryErrorTypes.BlockedPackagingMachine, "The packaging machine is full. Package the piece first." },
            { EFactoryErrorTypes.TooMuchCardboard, "The packaging machine already has cardboard." }
        };
    }

    /// <summary>
    /// In a file that imports Strings, a bare TitleScreen still means the global class that builds
    /// the title screen, because types in the enclosing namespace take precedence over imported
    /// ones; this class must be written Strings.TitleScreen.
    /// </summary>
    public static class TitleScreen
    {
        public const string MainTitle = "Factory Training";
    }

    /// <summary>
    /// Button captions, one constant per label.
    /// </summary>
    public static class Buttons
    {
        public const string MoreButton = "More";
        public const string NoButton = "No";
        public const string YesButton = "Yes";
        public const string CloseButton = "Close";
        public const string ContinueButton = "Continue";
        public const string FinishButton = "Finish";
        public const string SelectButton = "Select";
    }
}
