/*
 * Drives a Unity panel that shows a title, a message and up to two buttons, and runs caller
 * callbacks when a button is clicked. Each Show or Prepare method wraps its callbacks in a small
 * handler object and strips every script-added click listener from both buttons. It then writes
 * the two texts, binds handler methods to buttons and sets which buttons are visible. Show methods
 * then activate the panel's GameObject, while Prepare methods leave it inactive so that a later
 * Show, Show2, Show3 or Show4 call reveals it unchanged. A click runs the handler, which unbinds
 * closeButton or continueButton, calls the callback and deactivates the panel.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Launcher.Launcher.Scripts.UI
{
    /// <summary>
    /// titleText, messageText, closeButton and continueButton must be assigned before any Show or
    /// Prepare call, because every such method dereferences all four without a null check. The
    /// panel's visibility is simply the active state of this component's own GameObject.
    /// </summary>
    public sealed class Dialog : MonoBehaviour
    {
        /// <summary>
        /// Receives the title string exactly as passed; nothing here trims or checks it.
        /// </summary>
        public TextMeshProUGUI titleText;
        public TextMeshProUGUI messageText;
        /// <summary>
        /// Clicking it runs the current handler's OnClose in every method that binds it; in the
        /// ContinueButton variants it is hidden and gets no listener.
        /// </summary>
        public Button closeButton;
        /// <summary>
        /// In the Confirm variants it carries OnContinue, but in the ContinueButton variants it
        /// carries CloseHandler.OnClose, so there clicking it fires onClose.
        /// </summary>
        public Button continueButton;

        /// <summary>
        /// Shows only the continue button, bound to the close callback. CloseHandler.OnClose clears
        /// closeButton, not continueButton, so the continue listener stays bound after a click
        /// until the next Show or Prepare call clears it.
        /// </summary>
        public void ShowWithContinueButton(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            // Clearing first keeps handlers from earlier calls off the buttons; without it, a
            // second call would leave old and new handlers bound together, and one click would run
            // both callbacks.
            ClearListeners();
            titleText.text = title;
            messageText.text = message;
            continueButton.onClick.AddListener(handler.OnClose);
            // Each button's visibility is set explicitly because an earlier call may have left
            // either one hidden or shown.
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Activates the panel with whatever texts, listeners and button visibility the last Show
        /// or Prepare call left, which is how a Prepare result is revealed. Show2, Show3 and Show4
        /// have the same body.
        /// </summary>
        public void Show()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Both buttons are shown but only closeButton is bound; after the clear, continueButton
        /// carries no listener from this class, so clicking it neither runs onClose nor hides the
        /// panel.
        /// </summary>
        public void ShowWithBothButtons(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            // ClearListeners7 has the same body as ClearListeners; every numbered clear helper
            // removes the listeners from both buttons.
            ClearListeners7();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Sets up a confirm panel without showing it: onClose goes to the hidden closeButton and
        /// onContinue to the visible continueButton, so once revealed the user can reach only the
        /// continue path.
        /// </summary>
        public void PrepareConfirmWithContinueButton(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners7();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(true);
            // Leaving the GameObject inactive is what separates Prepare from Show; the texts and
            // bindings wait for a Show call.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Close-only panel: continueButton is hidden and, after the clear, has no script listener.
        /// </summary>
        public void ShowWithCloseButton(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners8();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// RemoveAllListeners drops only listeners added from script; persistent listeners set up
        /// in the Inspector stay bound and still fire on click.
        /// </summary>
        private void ClearListeners()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Both callbacks are bound, yet both buttons are hidden, so once revealed the panel offers
        /// no button to close it. Hide and its numbered forms deactivate it without running either
        /// callback.
        /// </summary>
        public void PrepareConfirmWithoutButtons(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners4();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same wiring as ShowWithContinueButton except that the panel is left inactive;
        /// PrepareWithContinueButton2 and 3 differ only in the clear helper they call.
        /// </summary>
        public void PrepareWithContinueButton(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners7();
            titleText.text = title;
            messageText.text = message;
            continueButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Deactivates without touching listeners or calling callbacks, so the bindings from the
        /// last call remain and a following Show reveals them again. Hide2 through Hide8 have the
        /// same body.
        /// </summary>
        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Hide2()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Active panel with both callbacks bound to hidden buttons; ShowConfirmWithoutButtons2, 3
        /// and 4 do the same through a different clear helper.
        /// </summary>
        public void ShowConfirmWithoutButtons(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners2();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        private void ClearListeners2()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        public void ShowConfirmWithoutButtons2(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners4();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// The inactive counterpart of ShowWithBothButtons: continueButton is again visible but
        /// unbound.
        /// </summary>
        public void PrepareWithBothButtons(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        public void Show2()
        {
            gameObject.SetActive(true);
        }

        private void ClearListeners3()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        public void Show3()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// closeButton is bound but hidden and continueButton is hidden and unbound, so the panel
        /// stays up until code calls Hide or another method changes it.
        /// </summary>
        public void ShowWithoutButtons(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners4();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Both buttons are bound. Each handler method clears only closeButton or only
        /// continueButton. For example, a close click runs onClose and hides the panel, while
        /// continueButton keeps its OnContinue listener until the next clear.
        /// </summary>
        public void ShowConfirmWithBothButtons(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners8();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Inactive panel with closeButton bound but hidden; PrepareWithoutButtons2 matches it
        /// apart from the clear helper.
        /// </summary>
        public void PrepareWithoutButtons(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        private void ClearListeners4()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Same result as PrepareWithBothButtons, reached through ClearListeners4.
        /// </summary>
        public void PrepareWithBothButtons2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners4();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        public void PrepareWithContinueButton2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners6();
            titleText.text = title;
            messageText.text = message;
            continueButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        private void ClearListeners5()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Same wiring as ShowWithBothButtons, reached through ClearListeners8.
        /// </summary>
        public void ShowWithBothButtons2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners8();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        public void Hide3()
        {
            gameObject.SetActive(false);
        }

        public void Hide4()
        {
            gameObject.SetActive(false);
        }

        private void ClearListeners6()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        public void PrepareWithContinueButton3(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners5();
            titleText.text = title;
            messageText.text = message;
            continueButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        public void PrepareWithoutButtons2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners7();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        public void Hide5()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// onContinue is bound to continueButton but that button is hidden, so the visible path
        /// runs onClose alone.
        /// </summary>
        public void ShowConfirmWithCloseButton(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners8();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Matches ShowWithContinueButton apart from the clear helper.
        /// </summary>
        public void ShowWithContinueButton2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners5();
            titleText.text = title;
            messageText.text = message;
            continueButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Matches ShowConfirmWithBothButtons apart from the clear helper.
        /// </summary>
        public void ShowConfirmWithBothButtons2(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners2();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(true);
            gameObject.SetActive(true);
        }

        private void ClearListeners7()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        public void Hide6()
        {
            gameObject.SetActive(false);
        }

        public void Show4()
        {
            gameObject.SetActive(true);
        }

        public void ShowConfirmWithoutButtons3(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners2();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Inactive form of ShowConfirmWithCloseButton: closeButton visible, onContinue bound to
        /// the hidden continueButton.
        /// </summary>
        public void PrepareConfirmWithCloseButton(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners3();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        public void Hide7()
        {
            gameObject.SetActive(false);
        }

        public void Hide8()
        {
            gameObject.SetActive(false);
        }

        public void ShowWithoutButtons2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners3();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        public void ShowConfirmWithoutButtons4(string title, string message, Action onClose, Action onContinue)
        {
            var handler = new CloseContinueHandler
            {
                dialog = this,
                onClose = onClose,
                onContinue = onContinue
            };

            ClearListeners();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(false);
            continueButton.onClick.AddListener(handler.OnContinue);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        private void ClearListeners8()
        {
            closeButton.onClick.RemoveAllListeners();
            continueButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Matches ShowWithCloseButton apart from the clear helper.
        /// </summary>
        public void ShowWithCloseButton2(string title, string message, Action onClose)
        {
            var handler = new CloseHandler
            {
                dialog = this,
                onClose = onClose
            };

            ClearListeners6();
            titleText.text = title;
            messageText.text = message;
            closeButton.onClick.AddListener(handler.OnClose);
            closeButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// One instance is built per call and is captured by the delegates bound to the buttons, so
        /// each call's callbacks travel with its own bindings. Once both buttons' listeners are
        /// cleared, nothing in this class holds the instance.
        /// </summary>
        private sealed class CloseContinueHandler
        {
            public Dialog dialog;
            public Action onClose;
            public Action onContinue;

            /// <summary>
            /// Listeners are removed before the callback runs, so a callback that re-opens the
            /// dialog through a Show method keeps the fresh bindings it adds. Deactivation comes
            /// last, though: if onClose calls ShowWithCloseButton, the new handler stays bound but
            /// the panel is hidden again right after.
            /// </summary>
            public void OnClose()
            {
                dialog.closeButton.onClick.RemoveAllListeners();
                // A null callback is skipped and the panel still hides. If the callback throws,
                // deactivation is not reached, so the panel stays visible with closeButton already
                // unbound.
                onClose?.Invoke();
                dialog.gameObject.SetActive(false);
            }

            /// <summary>
            /// Mirrors OnClose for continueButton: only continueButton is cleared, so closeButton's
            /// listener survives until the next Show or Prepare call.
            /// </summary>
            public void OnContinue()
            {
                dialog.continueButton.onClick.RemoveAllListeners();
                onContinue?.Invoke();
                dialog.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Holds a single callback. Depending on the method, OnClose is bound to closeButton or to
        /// continueButton.
        /// </summary>
        private sealed class CloseHandler
        {
            public Dialog dialog;
            public Action onClose;

            /// <summary>
            /// Always clears closeButton, even when this method was bound to continueButton. In
            /// ShowWithContinueButton a continue click clears the already empty closeButton, runs
            /// onClose and hides the panel. The continue listener stays, so a later Show reveals a
            /// button that runs onClose again.
            /// </summary>
            public void OnClose()
            {
                dialog.closeButton.onClick.RemoveAllListeners();
                onClose?.Invoke();
                dialog.gameObject.SetActive(false);
            }
        }
    }
}
