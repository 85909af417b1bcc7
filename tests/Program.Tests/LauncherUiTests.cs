/*
 * Checks UI behaviours outside the engine loop by calling their engine messages through
 * reflection: the dispatcher's cross-thread queue, the dialog variants and their buttons, the
 * progress bar fill, and the options screen's visibility.
 */
using System.Reflection;
using Launcher.Launcher.Scripts;
using Launcher.Launcher.Scripts.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class LauncherUiTests
    {
        /// <summary>
        /// Finds an instance method by name, public or not, with no parameters; the lookup fails if
        /// the behaviour lacks it.
        /// </summary>
        private static void RunEngineMessage(object behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(behaviour, null);

        [Fact]
        public void DispatcherRunsActionsQueuedFromAnotherThreadInOrderOnUpdate()
        {
            var dispatcher = new Dispatcher();
            var ran = new List<int>();
            // The worker queues two actions and is joined, so both are queued before the check;
            // nothing runs until Update.
            var worker = new Thread(() => { dispatcher.Invoke(() => ran.Add(1)); dispatcher.Invoke(() => ran.Add(2)); });
            worker.Start();
            worker.Join();
            Assert.Empty(ran);

            RunEngineMessage(dispatcher, "Update");
            // The first Update runs both actions on the calling thread in the order they were
            // queued.
            Assert.Equal(new[] { 1, 2 }, ran);

            // A second Update adds nothing, which shows the queue was drained.
            RunEngineMessage(dispatcher, "Update");
            Assert.Equal(2, ran.Count);
        }

        /// <summary>
        /// Assigns every field the dialog methods use, so each variant has real text and button
        /// targets.
        /// </summary>
        private static Dialog NewDialog() => new Dialog
        {
            titleText = new TextMeshProUGUI(),
            messageText = new TextMeshProUGUI(),
            closeButton = new Button(),
            continueButton = new Button()
        };

        /// <summary>
        /// The columns are the method name, whether the close button and the continue button are
        /// visible, and whether the dialog itself is shown. PrepareWithContinueButton fills in the
        /// dialog but leaves it hidden.
        /// </summary>
        [Theory]
        [InlineData("ShowWithContinueButton", false, true, true)]
        [InlineData("PrepareWithContinueButton", false, true, false)]
        [InlineData("ShowWithCloseButton", true, false, true)]
        [InlineData("ShowWithBothButtons", true, true, true)]
        public void DialogShowsTheNamedButtonsAndAClickOnTheVisibleOneRunsTheCallbackAndHides(string variant, bool close, bool carryOn, bool shown)
        {
            var dialog = NewDialog();
            var calls = 0;
            // Each variant takes a title, a message and one callback, passed here by name.
            typeof(Dialog).GetMethod(variant)!.Invoke(dialog, new object[] { "Title", "Message", (Action)(() => calls++) });

            Assert.Equal("Title", dialog.titleText.text);
            Assert.Equal("Message", dialog.messageText.text);
            Assert.Equal(close, dialog.closeButton.gameObject.activeSelf);
            Assert.Equal(carryOn, dialog.continueButton.gameObject.activeSelf);
            Assert.Equal(shown, dialog.gameObject.activeSelf);

            (close ? dialog.closeButton : dialog.continueButton).onClick.Invoke();
            Assert.Equal(1, calls);
            Assert.False(dialog.gameObject.activeSelf);
        }

        [Fact]
        public void ConfirmDialogRunsTheContinueCallbackFromTheContinueButton()
        {
            var dialog = NewDialog();
            var closed = 0;
            var continued = 0;
            // The confirm variant has separate close and continue callbacks; the continue button
            // runs only the second one.
            dialog.ShowConfirmWithBothButtons("T", "M", () => closed++, () => continued++);

            dialog.continueButton.onClick.Invoke();
            Assert.Equal((0, 1), (closed, continued));
            Assert.False(dialog.gameObject.activeSelf);
        }

        [Fact]
        public void ProgressBarMovesTheFillToProgress()
        {
            // Fill starts at anchorMax (0, 1); Update sets x to Progress (0.4) and leaves y at 1.
            var bar = new ProgressBar { Fill = new RectTransform { anchorMax = new Vector2(0f, 1f) }, Progress = 0.4f };
            RunEngineMessage(bar, "Update");
            Assert.Equal(0.4f, bar.Fill.anchorMax.x);
            Assert.Equal(1f, bar.Fill.anchorMax.y);
        }

        [Fact]
        public void OptionsScreenShowsAndHidesItself()
        {
            var screen = new OptionsScreen();
            // HideUpdate deactivates the screen's game object and ShowDot activates it again.
            screen.HideUpdate();
            Assert.False(screen.gameObject.activeSelf);
            screen.ShowDot();
            Assert.True(screen.gameObject.activeSelf);
        }
    }
}
