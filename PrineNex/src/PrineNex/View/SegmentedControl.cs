/*
 * Builds a three-segment selector whose labels are bound to three string properties and whose
 * shadow frame slides under the tapped segment. The constructor creates the bindable properties,
 * loads the XAML, fills the self reference and finds the controls. It then subscribes each tap
 * recognizer and finally binds the labels in init. Each tap action sets the current step and calls
 * switchSegments, which animates the frame to that step's slot.
 */
using System;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Gestures = global::App.Gestures.GestureEventBindings;
using Xamarin.Forms.Xaml;
using PrineNex.Utils;

namespace PrineNex.View
{
    [Serializable]
    public class SegmentedControl : ContentView
    {
        /// <summary>
        /// A mutable reference to this instance that holds null until the XAML has loaded. init
        /// uses it as the binding source, so init must run after it is filled.
        /// </summary>
        internal FSharpRef<SegmentedControl> @this;

        /// <summary>
        /// Held per instance and created in the constructor. The names passed to Create are the
        /// binding paths used in init, so they must match.
        /// </summary>
        internal BindableProperty FirstLblTextProp;
        internal BindableProperty SecondLblTextProp;
        internal BindableProperty ThirdLblTextProp;
        internal Frame shadowFrame;
        internal AbsoluteLayout segmentLayout;
        internal Label firstLbl;
        internal Label secondLbl;
        internal Label thirdLbl;
        internal TapGestureRecognizer firstStackTap;
        internal TapGestureRecognizer secondStackTap;
        internal TapGestureRecognizer thirdStackTap;
        /// <summary>
        /// The selected segment, starting at StepOne. switchSegments reads it to choose where the
        /// frame goes.
        /// </summary>
        internal SegmentSteps step;

        public SegmentedControl()
        {
            @this = new FSharpRef<SegmentedControl>(null);
            FirstLblTextProp = BindableProperty.Create("FirstLblText", typeof(string), typeof(SegmentedControl), null);
            SecondLblTextProp = BindableProperty.Create("SecondLblText", typeof(string), typeof(SegmentedControl), null);
            ThirdLblTextProp = BindableProperty.Create("ThirdLblText", typeof(string), typeof(SegmentedControl), null);
            // The three properties must exist before this call, because any label text set in XAML
            // goes through SetValue with these fields.
            this.LoadFromXaml(typeof(SegmentedControl));
            @this.contents = this;
            shadowFrame = this.FindByName<Frame>("shadowFrame");
            segmentLayout = this.FindByName<AbsoluteLayout>("segmentLayout");
            firstLbl = this.FindByName<Label>("firstLbl");
            secondLbl = this.FindByName<Label>("secondLbl");
            thirdLbl = this.FindByName<Label>("thirdLbl");
            firstStackTap = this.FindByName<TapGestureRecognizer>("firstStackTap");
            secondStackTap = this.FindByName<TapGestureRecognizer>("secondStackTap");
            thirdStackTap = this.FindByName<TapGestureRecognizer>("thirdStackTap");
            step = SegmentSteps.StepOne;
            // Each subscription pairs attach and detach handlers on one recognizer with a handler
            // holding this control. The first, second and third taps map to the assign, test and
            // exam handler sets.
            EventSubscription.subscribe(new Gestures.AssignTapAttachHandler(firstStackTap), new Gestures.AssignTapDetachHandler(firstStackTap), new Gestures.AssignTapCallbackConverter(), new Gestures.AssignTapActionHandler { @this = this });
            EventSubscription.subscribe(new Gestures.TestTapAttachHandler(secondStackTap), new Gestures.TestTapDetachHandler(secondStackTap), new Gestures.TestTapCallbackConverter(), new Gestures.TestTapActionHandler { @this = this });
            EventSubscription.subscribe(new Gestures.ExamTapAttachHandler(thirdStackTap), new Gestures.ExamTapDetachHandler(thirdStackTap), new Gestures.ExamTapCallbackConverter(), new Gestures.ExamTapActionHandler { @this = this });
            // Runs last, once @this.contents and the three labels are set.
            init();
        }

        public string FirstLblText
        {
            get
            {
                return (string)GetValue(this.FirstLblTextProp);
            }

            set
            {
                SetValue(this.FirstLblTextProp, value);
            }
        }

        public string SecondLblText
        {
            get
            {
                return (string)GetValue(this.SecondLblTextProp);
            }

            set
            {
                SetValue(this.SecondLblTextProp, value);
            }
        }

        public string ThirdLblText
        {
            get
            {
                return (string)GetValue(this.ThirdLblTextProp);
            }

            set
            {
                SetValue(this.ThirdLblTextProp, value);
            }
        }

        public TapGestureRecognizer firstTap {
            get 
            {
                return firstStackTap;
            }
        }

        public TapGestureRecognizer secondTap {
            get {
                return secondStackTap;
            }
        }

        public TapGestureRecognizer thirdTap {
            get {
                return thirdStackTap;
            }
        }

        internal void init()
        {
            // Label.Text binds one-way by default, so a new FirstLblText value flows to the label
            // but not back.
            var first = new Binding("FirstLblText", BindingMode.Default, null, null, null, null);
            first.Source = @this.contents;
            firstLbl.SetBinding(Label.TextProperty, first);
            var second = new Binding("SecondLblText", BindingMode.Default, null, null, null, null);
            second.Source = @this.contents;
            secondLbl.SetBinding(Label.TextProperty, second);
            var third = new Binding("ThirdLblText", BindingMode.Default, null, null, null, null);
            third.Source = @this.contents;
            thirdLbl.SetBinding(Label.TextProperty, third);
        }

        /// <summary>
        /// The slot width is a third of the layout width. For example, a 300-wide layout gives 100,
        /// so the frame moves to x 100 for StepTwo and x 200 for StepThree, while StepOne uses the
        /// layout's X translation plus 4. Every case sets y to the frame's Y translation plus 4 and
        /// keeps the frame's current width and height.
        /// </summary>
        internal void switchSegments()
        {
            var layoutWidth = segmentLayout.Width;
            var translation = segmentLayout.TranslationX;
            var width = shadowFrame.Width;
            var height = shadowFrame.Height;
            var segmentWidth = layoutWidth / 3;

            switch (step.Tag)
            {
                case SegmentSteps.Tags.StepOne:
                    {
                        var posX = translation + 4;
                        var posY = shadowFrame.TranslationY + 4;
                        var rect = new Rectangle(posX, posY, width, height);
                        // Animates over 200 ms with linear easing. The returned task is not
                        // awaited, so this method returns before the frame arrives.
                        shadowFrame.LayoutTo(rect, 200, Easing.Linear);
                    }
                    break;
                case SegmentSteps.Tags.StepTwo:
                    {
                        var posY = shadowFrame.TranslationY + 4;
                        var rect = new Rectangle(segmentWidth, posY, width, height);
                        shadowFrame.LayoutTo(rect, 200, Easing.Linear);
                    }
                    break;
                // Covers StepThree and any other tag.
                default:
                    {
                        var posX = segmentWidth * 2;
                        var posY = shadowFrame.TranslationY + 4;
                        var rect = new Rectangle(posX, posY, width, height);
                        shadowFrame.LayoutTo(rect, 200, Easing.Linear);
                    }
                    break;
            }
        }

        internal void assignTapAction()
        {
            step = SegmentSteps.StepOne;
            switchSegments();
        }

        internal void testTapAction()
        {
            step = SegmentSteps.StepTwo;
            switchSegments();
        }

        internal void examTapAction()
        {
            step = SegmentSteps.StepThree;
            switchSegments();
        }
    }
}
