using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace PrineNex.Utils
{
    /// <summary>
    /// A named event that carries one object; services trigger it, views and view models
    /// subscribe through its Publish side.
    /// </summary>
    [Serializable]
    public class Callbacks
    {
        public FSharpEvent<object> @event;

        internal string name;

        public Callbacks(string name)
        {
            this.name = name;
            this.@event = new FSharpEvent<object>();
        }
    }

    /// <summary>
    /// The outcome that callbacks report: Success, or Error with its message.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ResultType
    {
        internal ResultType() { }

        public static ResultType Success { get; } = new SuccessCase();

        public static ResultType NewError(string item) => new Error(item);

        [Serializable]
        internal sealed class SuccessCase : ResultType { }

        [Serializable]
        public sealed class Error : ResultType
        {
            internal readonly string item;

            internal Error(string item) { this.item = item; }

            public string Item => item;
        }
    }

    /// <summary>The F# union cases below carry no data: one shared instance per case.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class AuthProcess
    {
        internal AuthProcess(int tag) { Tag = tag; }
        public int Tag { get; }
        public static AuthProcess Login { get; } = new AuthProcess(0);
        public static AuthProcess Register { get; } = new AuthProcess(1);
        public static AuthProcess ForgotPassword { get; } = new AuthProcess(2);
    }

    /// <summary>
    /// Why the app shows the login page: no session was saved, or the saved one could not be
    /// restored (its tokens or its school could not be read).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class AuthError
    {
        internal AuthError(int tag) { Tag = tag; }
        public int Tag { get; }
        public static AuthError NotSignedIn { get; } = new AuthError(1);
        public static AuthError SessionExpired { get; } = new AuthError(2);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class UserCategory
    {
        internal UserCategory(int tag) { Tag = tag; }
        public int Tag { get; }
        public static UserCategory Parent { get; } = new UserCategory(0);
        public override string ToString() => "parent";
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SegmentSteps
    {
        internal SegmentSteps(int tag) { Tag = tag; }
        public int Tag { get; }
        public static SegmentSteps StepOne { get; } = new SegmentSteps(Tags.StepOne);
        public static SegmentSteps StepTwo { get; } = new SegmentSteps(Tags.StepTwo);
        public static SegmentSteps StepThree { get; } = new SegmentSteps(Tags.StepThree);

        public static class Tags
        {
            public const int StepOne = 0;
            public const int StepTwo = 1;
            public const int StepThree = 2;
        }
    }

    /// <summary>The kinds of assessment; the name, lower-cased, is their collection.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class AssessmentType
    {
        readonly string name;
        internal AssessmentType(int tag, string name) { Tag = tag; this.name = name; }
        public int Tag { get; }
        public static AssessmentType Assignments { get; } = new AssessmentType(0, "Assignments");
        public static AssessmentType Tests { get; } = new AssessmentType(1, "Tests");
        public static AssessmentType Examinations { get; } = new AssessmentType(2, "Examinations");
        public override string ToString() => name;
    }

    /// <summary>ImagePath: an uploaded image's address; ImageFile: a picked image to upload.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ImageType
    {
        internal ImageType(int tag) { Tag = tag; }
        public int Tag { get; }
        public static ImageType ImagePath { get; } = new ImageType(0);
        public static ImageType ImageFile { get; } = new ImageType(1);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class HomeViewFeedTypes
    {
        internal HomeViewFeedTypes(int tag) { Tag = tag; }
        public int Tag { get; }
        public static HomeViewFeedTypes Notifications { get; } = new HomeViewFeedTypes(0);
    }

    /// <summary>Short English names of months (1 to 12) and days.</summary>
    [Serializable]
    public class DateMonthString
    {
        public string getMonth(int month)
        {
            return new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" }[month - 1];
        }

        public string getDayStr(DayOfWeek day)
        {
            return day.ToString().Substring(0, 3);
        }
    }
}
