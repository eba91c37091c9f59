/*
 * Defines a RadItem for a waiting bar. Its settings (display style, image, image index and key,
 * bar width, orientation, step and speed) are stored as registered RadProperty values, not
 * instance fields. Each CLR property reads and writes its registered property through GetValue and
 * SetValue, so default values come from the registration metadata. The option flags decide whether
 * a change affects layout, display or neither. The step and speed setters clamp incoming values to
 * the range 0 to 100 before storing them; the other setters store values as given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Declares no instance fields; every setting lives in the element's RadProperty store under
    /// the static keys below.
    /// </summary>
    public class RadWaitingBarItem : RadItem
    {

        #region Fields

        /// <summary>
        /// Defaults to ImageAndText. A change both invalidates and affects layout.
        /// </summary>
        public static RadProperty DisplayStyleProperty = RadProperty.Register(
            "DisplayStyle", 
            typeof(DisplayStyle), 
            typeof(RadWaitingBarItem),
            new RadElementPropertyMetadata(
                DisplayStyle.ImageAndText, ElementPropertyOptions.InvalidatesLayout | ElementPropertyOptions.AffectsLayout));

        /// <summary>
        /// Defaults to null. Besides the layout flags it carries AffectsDisplay, so a new image
        /// also updates the display.
        /// </summary>
        public static RadProperty ImageProperty = RadProperty.Register(
            "Image",
            typeof(Image),
            typeof(RadWaitingBarItem),
            new RadElementPropertyMetadata(
                null, ElementPropertyOptions.InvalidatesLayout | ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));

        /// <summary>
        /// Defaults to -1, the common WinForms value meaning no image-list index. Changes affect
        /// layout.
        /// </summary>
        public static RadProperty ImageIndexProperty = RadProperty.Register(
            "ImageIndex",
            typeof(int),
            typeof(RadWaitingBarItem),
            new RadElementPropertyMetadata(
                -1, ElementPropertyOptions.InvalidatesLayout | ElementPropertyOptions.AffectsLayout));

        /// <summary>
        /// Defaults to an empty key. With ElementPropertyOptions.None, a key change triggers no
        /// layout or display flag from this metadata.
        /// </summary>
        public static RadProperty ImageKeyProperty = RadProperty.Register(
            "ImageKey",
            typeof(string),
            typeof(RadWaitingBarItem),
            new RadElementPropertyMetadata(
                string.Empty, ElementPropertyOptions.None));

        /// <summary>
        /// Backs WaitingBarWidth. The field is named ValueProperty1, but it is registered under the
        /// name WaitingBarWidth with a default of 20. It carries AffectsDisplay only, with no
        /// layout flags.
        /// </summary>
        public static RadProperty ValueProperty1 = RadProperty.Register(
            "WaitingBarWidth",
            typeof(int),
            typeof(RadWaitingBarItem),
            new RadElementPropertyMetadata(
                20, ElementPropertyOptions.AffectsDisplay));


        /// <summary>
        /// Orientation, step and speed all use AffectsDisplay-only metadata. Their defaults are
        /// Horizontal, 1 and 10.
        /// </summary>
        public static RadProperty WaitingBarOrientationProperty = RadProperty.Register(
       "WaitingBarOrientation",
       typeof(Orientation),
       typeof(RadWaitingBarItem),
       new RadElementPropertyMetadata(
           Orientation.Horizontal, ElementPropertyOptions.AffectsDisplay));

        public static RadProperty WaitingBarStepProperty = RadProperty.Register(
       "WaitingBarStep",
       typeof(int),
       typeof(RadWaitingBarItem),
       new RadElementPropertyMetadata(
           1, ElementPropertyOptions.AffectsDisplay));

        public static RadProperty WaitingBarSpeedProperty = RadProperty.Register(
       "WaitingBarSpeed",
       typeof(int),
       typeof(RadWaitingBarItem),
       new RadElementPropertyMetadata(
           10, ElementPropertyOptions.AffectsDisplay));

        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the image that is displayed on a button element.
        /// </summary>
        [TypeConverter(typeof(Telerik.WinControls.Primitives.ImageTypeConverter)),
        RefreshProperties(RefreshProperties.All),
        Description("Gets or sets the image that is displayed on a button element."),
        Category(RadDesignCategory.AppearanceCategory),
        RadPropertyDefaultValue("Image", typeof(RadWaitingBarItem))]
        public virtual Image Image
        {
            get
            {
                return (Image)this.GetValue(ImageProperty);
            }
            set
            {
                this.SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the WaitingBar step.
        /// </summary>              
        [Description("Gets or sets the step in pixels with which the waiting bar thumb moves."),
        
        Category(RadDesignCategory.BehaviorCategory),
        RadPropertyDefaultValue("WaitingBarStep", typeof(RadWaitingBarItem))
        ]
        public virtual int WaitingBarStep
        {
            get
            {
                return (int)this.GetValue(WaitingBarStepProperty);
            }
            set
            {

                // Clamps to the range 0 to 100 before storing. For example, 150 is stored as 100
                // and -5 as 0; values inside the range pass through unchanged.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 100)
                {
                    value = 100;
                }


                this.SetValue(WaitingBarStepProperty, value);
            }
        }

        [RadPropertyDefaultValue("WaitingBarOrientation", typeof(RadWaitingBarItem)),
        Category(RadDesignCategory.BehaviorCategory),
        
        Description("Gets or sets the orientation of the WaitingBar.")        
        ]
        public virtual Orientation WaitingBarOrientation
        {
            get
            {
                return (Orientation)this.GetValue(WaitingBarOrientationProperty);
            }
            set
            {
                this.SetValue(WaitingBarOrientationProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the WaitingBar width.
        /// </summary>              
        [Description("Gets or sets the width of the WaitingBar."),
        TypeConverter("Telerik.WinControls.Design.NoneExcludedImageIndexConverter, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e"),
        
        Category(RadDesignCategory.AppearanceCategory),
         DefaultValue(-1),        
        RefreshProperties(RefreshProperties.Repaint)]
        public virtual int WaitingBarWidth
        {
            get
            {
                // Reads the value stored under the key registered as WaitingBarWidth, which is 20
                // until a value is set.
                return (int)this.GetValue(ValueProperty1);
            }
            set
            {
                // Unlike the step and speed setters, this one stores any integer, including
                // negative values and values above 100.
                this.SetValue(ValueProperty1, value);
            }
        }



        /// <summary>
        /// Gets or sets the waiting speed of the waitingBar
        /// </summary>
        [DefaultValue(-1),        
        Category(RadDesignCategory.AppearanceCategory),
        
        RefreshProperties(RefreshProperties.Repaint),
        TypeConverter("Telerik.WinControls.Design.NoneExcludedImageIndexConverter, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e"),
        Description("Gets or sets the waiting speed of the waitingBar."),
        RadPropertyDefaultValue("WaitingBarSpeed", typeof(RadWaitingBarItem))]
        public virtual int WaitingBarSpeed
        {
            get
            {
                return (int)this.GetValue(WaitingBarSpeedProperty);
            }
            set
            {
                // Same clamp as WaitingBarStep. For example, a speed of 250 is stored as 100 and
                // -1 as 0.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 100)
                {
                    value = 100;
                }

                this.SetValue(WaitingBarSpeedProperty, value);
            }
        }


        /// <summary>
        /// Gets or sets the index accessor for the image in the specified ImageList.
        /// </summary>
        [TypeConverter("Telerik.WinControls.Design.NoneExcludedImageIndexConverter, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e"),
        RefreshProperties(RefreshProperties.All),
        RelatedImageList("ElementTree.Control.ImageList"),
        Editor("Telerik.WinControls.Design.ImageIndexEditor, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e", typeof(System.Drawing.Design.UITypeEditor)),
        Category(RadDesignCategory.AppearanceCategory),
        Description("Gets or sets the image list index value of the image displayed on the button control."),
        RadPropertyDefaultValue("ImageIndex", typeof(RadWaitingBarItem))]
        public virtual int ImageIndex
        {
            get
            {
                return (int)this.GetValue(RadWaitingBarItem.ImageIndexProperty);
            }
            set
            {
                // Stored as given, with no range check against the size of an image list.
                this.SetValue(ImageIndexProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the key accessor for the image in the specified ImageList.
        /// </summary>
        [Editor("Telerik.WinControls.Design.ImageKeyEditor, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e", typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter("Telerik.WinControls.Design.RadImageKeyConverter, Telerik.WinControls.UI.Design, Version=2010.2.10.0610, Culture=neutral, PublicKeyToken=5bb2a467cbec794e"),
        RefreshProperties(RefreshProperties.All),
        RelatedImageList("ElementTree.Control.ImageList"),
        RadPropertyDefaultValue("ImageKey", typeof(RadWaitingBarItem)),
        Category(RadDesignCategory.AppearanceCategory),
        Description("Gets or sets the key accessor for the image in the ImageList.")]
        public virtual string ImageKey
        {
            get
            {
                return (string)this.GetValue(ImageKeyProperty);
            }
            set
            {
                // Stored as given; a null key is not replaced with the empty default.
                this.SetValue(ImageKeyProperty, value);
            }
        }

        #endregion

    }
}
