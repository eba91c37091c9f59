using System;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents a simple filter menu item.
    /// </summary>
    internal class RadFilterMenuItem : RadMenuItem
    {
        /// <summary>
        /// When the text-only constructor is used, this holds the default FilterAction value.
        /// </summary>
        private FilterAction action;

        /// <summary>
        /// Initializes a new instance of the <see cref="RadFilterMenuItem"/> class.
        /// </summary>
        /// <param name="text">The item text.</param>
        public RadFilterMenuItem(string text) : base(text)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadFilterMenuItem"/> class.
        /// </summary>
        /// <param name="text">The item text.</param>
        /// <param name="action">The item action. <see cref="FilterAction"/></param>
        public RadFilterMenuItem(string text, FilterAction action)
            : base(text)
        {
            this.action = action;
        }

        /// <summary>
        /// Gets the effective type of the theme.
        /// </summary>
        /// <value>The effective type of the theme.</value>
        protected override Type ThemeEffectiveType
        {
            // Reporting RadMenuItem makes themes style this item like a plain menu item.
            get
            {
                return typeof(RadMenuItem);
            }
        }

        /// <summary>
        /// Gets the action associated with the menu item.
        /// </summary>
        public FilterAction Action
        {
            get { return this.action; }
            // The protected setter lets derived items change the action after construction.
            protected set { this.action = value; }
        }
    }
}
