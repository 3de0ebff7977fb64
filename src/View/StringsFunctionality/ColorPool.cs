using System;
using System.Drawing;

namespace ChordCreator.View.StringsFunctionality
{
    /// <summary>
    /// Pool of light colors, each next one far from previous, visible on white and under black text.
    /// </summary>
    internal class ColorPool
    {
        private static readonly Color[] Colors = new Color[]
        {
            Color.Tomato, Color.DeepSkyBlue, Color.Gold, Color.Orchid,
            Color.LimeGreen, Color.Orange, Color.MediumPurple, Color.Turquoise,
            Color.HotPink, Color.YellowGreen, Color.CornflowerBlue, Color.SandyBrown
        };

        private int current_;

        /// <param name="randomStart">Begin from random color of pool instead of first one.</param>
        public ColorPool(bool randomStart)
        {
            if (randomStart)
                current_ = new Random().Next(Colors.Length);
        }

        /// <summary>
        /// Get next color of pool, starting over when all colors are used.
        /// </summary>
        public Color GetColor()
        {
            Color color = Colors[current_];
            current_ = (current_ + 1) % Colors.Length;
            return color;
        }
    }
}
