/*
 * Registers five attached bool flags that any element can carry: IsActive, IsSelected, IsSelect,
 * IsGreen and IsDisableWithClick. Each defaults to false and has no change callback, so setting
 * one has no effect here. Any effect comes only from whatever reads the value. Each flag has a Get
 * and Set pair written as extension methods, so code can call element.SetIsGreen(true) as well as
 * the static form.
 */
using System.Windows;

namespace obmeno.WPF.OBMENO_Button
{
    public static class obmenoButtonExtension
    {
        #region IsActive

        /// <summary>
        /// The cast cannot fail, because the property is registered with type bool and a bool
        /// default.
        /// </summary>
        public static bool GetIsActive(this DependencyObject obj)
        {
            return (bool)obj.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(this DependencyObject obj, bool value)
        {
            obj.SetValue(IsActiveProperty, value);
        }

        /// <summary>
        /// The registered name must match the Get and Set method names for WPF to use this property
        /// as an attached property from XAML.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(obmenoButtonExtension), new UIPropertyMetadata(false));
        #endregion

        #region IsSelected

        public static bool GetIsSelected(this DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectedProperty);
        }

        public static void SetIsSelected(this DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectedProperty, value);
        }

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.RegisterAttached("IsSelected", typeof(bool), typeof(obmenoButtonExtension), new UIPropertyMetadata(false));

        #endregion

        #region IsSelect

        /// <summary>
        /// IsSelect is a separate property from IsSelected. Setting one does not change the other.
        /// </summary>
        public static bool GetIsSelect(this DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSelectProperty);
        }

        public static void SetIsSelect(this DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectProperty, value);
        }

        public static readonly DependencyProperty IsSelectProperty =
            DependencyProperty.RegisterAttached("IsSelect", typeof(bool), typeof(obmenoButtonExtension), new UIPropertyMetadata(false));

        #endregion


        #region IsGreen

        public static bool GetIsGreen(this DependencyObject obj)
        {
            return (bool)obj.GetValue(IsGreenProperty);
        }

        public static void SetIsGreen(this DependencyObject obj, bool value)
        {
            obj.SetValue(IsGreenProperty, value);
        }

        public static readonly DependencyProperty IsGreenProperty =
            DependencyProperty.RegisterAttached("IsGreen", typeof(bool), typeof(obmenoButtonExtension), new UIPropertyMetadata(false));

        #endregion
        /// <summary>
        /// This field is declared before its accessors, which is harmless: all the static fields
        /// are set before any method of the class runs.
        /// </summary>
        public static readonly DependencyProperty IsDisableWithClickProperty =
            DependencyProperty.RegisterAttached("IsDisableWithClick", typeof(bool), typeof(obmenoButtonExtension), new UIPropertyMetadata(false));

        public static bool GetIsDisableWithClick(this DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDisableWithClickProperty);
        }

        public static void SetIsDisableWithClick(this DependencyObject obj, bool value)
        {
            obj.SetValue(IsDisableWithClickProperty, value);
        }
    }
}
