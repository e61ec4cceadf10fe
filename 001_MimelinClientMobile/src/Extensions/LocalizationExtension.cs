/*
 * XAML markup extension that turns a resource key into a one-way binding on the shared
 * LocalizationManager indexer, so bound text refreshes when the culture changes.
 */
using Mimelin.Client.Mobile.Helpers;
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Mimelin.Client.Mobile.Extensions
{
    [ContentProperty("Key")]
    public class LocalizationExtension : IMarkupExtension<BindingBase>
    {
        public string Key { get; set; } = string.Empty;

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            var binding = new Binding
            {
                Mode = BindingMode.OneWay,
                Path = "[" + Key + "]",
                Source = LocalizationManager.Instance
            };

            return binding;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
            => ProvideValue(serviceProvider);
    }
}
