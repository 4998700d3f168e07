using System;
using Xamarin.Forms;

namespace Quanelio.Controls
{
    /// <summary>
    /// Scales its content with a pinch, about the pinch's origin, and keeps the content within its
    /// bounds; back at scale 1 it is in place again.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        double currentScale = 1, startScale = 1, xOffset, yOffset;

        public PinchToZoomContainer()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);
        }

        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            switch (e.Status)
            {
                case GestureStatus.Started:
                    // Taken from the content rather than currentScale, so a scale set elsewhere
                    // becomes the base of this pinch.
                    startScale = Content.Scale;
                    // A top-left anchor maps content point p to p*Scale+Translation, which the
                    // origin and clamp math below rely on.
                    Content.AnchorX = 0;
                    Content.AnchorY = 0;
                    break;
                case GestureStatus.Running:
                    // e.Scale is relative to the previous update; for example, startScale 2 and
                    // e.Scale 1.1 add 0.2. The floor of 1 stops zooming out below the container.
                    currentScale = Math.Max(1, currentScale + (e.Scale - 1) * startScale);
                    // The origin in content coordinates, before this step's scale.
                    double renderedX = Content.X + xOffset, renderedY = Content.Y + yOffset;
                    double originX = (e.ScaleOrigin.X * Width - renderedX) / (startScale * Content.Width);
                    double originY = (e.ScaleOrigin.Y * Height - renderedY) / (startScale * Content.Height);
                    double targetX = xOffset - originX * Content.Width * (currentScale - startScale);
                    double targetY = yOffset - originY * Content.Height * (currentScale - startScale);
                    // Translation stays between -(scale-1)*size and 0 so the content still covers
                    // the container; at scale 1 both bounds are 0.
                    Content.TranslationX = Clamp(targetX, -Content.Width * (currentScale - 1), 0);
                    Content.TranslationY = Clamp(targetY, -Content.Height * (currentScale - 1), 0);
                    Content.Scale = currentScale;
                    break;
                case GestureStatus.Completed:
                    // The offsets are saved only on Completed and seed the next pinch.
                    xOffset = Content.TranslationX;
                    yOffset = Content.TranslationY;
                    break;
            }
        }

        static double Clamp(double value, double min, double max) => Math.Min(Math.Max(value, min), max);
    }
}
