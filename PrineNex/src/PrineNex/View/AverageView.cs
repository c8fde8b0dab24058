/*
 * Shows three ten-cell gauges (highest, lowest and average) plus title and term labels, all
 * defined in XAML. The constructor looks up the named controls by name and then subscribes
 * handlers from AverageEventBindings to each gauge's stack. Each of those handlers is given this
 * view. The set*Percentage methods fill a gauge from its last child toward its first. Every lit
 * cell takes one colour, which getColor chooses from the whole score.
 */
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Averages = global::App.Averages.AverageEventBindings;
using Xamarin.Forms.Xaml;

namespace PrineNex.View
{
    [Serializable]
    public class AverageView : ContentView
    {
        internal Label titleLbl;
        internal Label termLbl;
        internal StackLayout highestStack;
        internal StackLayout lowestStack;
        internal StackLayout averageStack;
        internal Label highLbl;
        internal Label lowLbl;
        internal Label avLbl;

        public AverageView()
        {
            this.LoadFromXaml(typeof(AverageView));
            titleLbl = this.FindByName<Label>("titleLbl");
            termLbl = this.FindByName<Label>("termLbl");
            highestStack = this.FindByName<StackLayout>("highestStack");
            lowestStack = this.FindByName<StackLayout>("lowestStack");
            averageStack = this.FindByName<StackLayout>("averageStack");
            highLbl = this.FindByName<Label>("highLbl");
            lowLbl = this.FindByName<Label>("lowLbl");
            avLbl = this.FindByName<Label>("avLbl");
            // Each subscription pairs attach and detach handlers for one stack with a handler that
            // holds this view. The three lines differ only in which stack and which handler set
            // they use.
            EventSubscription.addHandler(new Averages.HighestBindingContextAttachHandler(highestStack), new Averages.HighestBindingContextDetachHandler(highestStack), new Averages.HighestCallbackConverter(), new EventHandler(new Averages.HighestPercentageHandler { @this = this }.Invoke));
            EventSubscription.addHandler(new Averages.LowestBindingContextAttachHandler(lowestStack), new Averages.LowestBindingContextDetachHandler(lowestStack), new Averages.LowestCallbackConverter(), new EventHandler(new Averages.LowestPercentageHandler { @this = this }.Invoke));
            EventSubscription.addHandler(new Averages.AverageBindingContextAttachHandler(averageStack), new Averages.AverageBindingContextDetachHandler(averageStack), new Averages.AverageCallbackConverter(), new EventHandler(new Averages.AveragePercentageHandler { @this = this }.Invoke));
        }

        public StackLayout HighestStack 
        {
            get {
                return highestStack;
            }
        }
        public StackLayout LowestStack 
        { 
            get {
                    return lowestStack;
                }
        }

        public StackLayout AverageStack 
        {
            get {
                    return averageStack;
                }
        }

        public Label highLblProp {
            get {
                return highLbl;
            }
        }

        public Label lowLblProp {
            get {
                return lowLbl;
            }
        }

        public Label avLblProp
        {
            get {
                return avLbl;
            }
        }

        public Label titleProp {
            get 
            {
                return titleLbl;
            }
        }

        public Label termProp {
            get {
                return termLbl;
            }
        }

        /// <summary>
        /// Bands the score: below 5 is red, 5 and 6 are green, and 7 or more is blue. For example,
        /// 4 gives Red, 6 gives Green and 7 gives Blue. Negative values fall in the red band.
        /// </summary>
        internal Color getColor(int v)
        {
            if (v < 5)
            {
                return Color.Red;
            }
            else if (v >= 5 && v < 7)
            {
                return Color.Green;
            }
            else
            {
                return Color.Blue;
            }
        }

        /// <summary>
        /// Lights the first per cells counted from the end of the stack's children and clears the
        /// rest. Loop index i from 1 to 10 maps to child 10 - i. The stack needs at least ten
        /// children, each a StackLayout, or the indexing or the cast throws. For example, per 3
        /// colours children 9, 8 and 7 red and makes 0 to 6 transparent. Per 0 or less clears every
        /// cell, and 10 or more fills every cell in blue.
        /// </summary>
        internal void setHighestPercentage(int per)
        {
            var children = highestStack.Children;
            for (int i = 1; i < 11; i++)
            {
                var view = (StackLayout)children[(9 - (i - 1))];
                if (i <= per)
                {
                    // The colour comes from the whole score, not from this cell's position.
                    view.BackgroundColor = getColor(per);
                }
                else
                {
                    view.BackgroundColor = Xamarin.Forms.Color.Transparent;
                }
            }
        }


        /// <summary>
        /// Same fill as setHighestPercentage, applied to the lowest stack's children.
        /// </summary>
        internal void setLowestPercentage(int per)
        {
            var children = lowestStack.Children;
            for (int i = 1; i < 11; i++)
            {
                var view = (StackLayout)children[(9 - (i - 1))];
                if (i <= per)
                {
                    view.BackgroundColor = getColor(per);
                }
                else
                {
                    view.BackgroundColor = Xamarin.Forms.Color.Transparent;
                }
            }
        }

        /// <summary>
        /// Same fill as setHighestPercentage, applied to the average stack's children.
        /// </summary>
        internal void setAveragePercentage(int per)
        {
            var children = averageStack.Children;
            for (int i = 1; i < 11; i++)
            {
                var view = (StackLayout)children[(9 - (i - 1))];
                if (i <= per)
                {
                    view.BackgroundColor = getColor(per);
                }
                else
                {
                    view.BackgroundColor = Xamarin.Forms.Color.Transparent;
                }
            }
        }
    }
}
