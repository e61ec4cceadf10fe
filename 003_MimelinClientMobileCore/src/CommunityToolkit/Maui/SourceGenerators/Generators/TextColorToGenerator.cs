using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Text;

namespace CommunityToolkit.Maui.SourceGenerators.Generators;

[Generator]
public class TextColorToGenerator : IIncrementalGenerator
{
	const string extensionMethodName = "TextColorTo";
	const string colorAnimationExtensionsClassName = "ColorAnimationExtensions";

	public void Initialize(IncrementalGeneratorInitializationContext context) =>
		context.RegisterPostInitializationOutput(static postInitializationContext =>
		{
			postInitializationContext.AddSource($"{colorAnimationExtensionsClassName}_SearchBar.g.cs",
				$$"""
				#nullable enable
				using System.CodeDom.Compiler;
				using System.Diagnostics;
				using System.Diagnostics.CodeAnalysis;
				using CommunityToolkit.Maui.Core.Extensions;
				namespace Microsoft.Maui.Controls;

				[ExcludeFromCodeCoverage]
				[GeneratedCode("{{typeof(TextColorToGenerator).FullName}}", "1.0.0.0")]
				static class {{colorAnimationExtensionsClassName}}_SearchBar
				{
					public static Task<bool> {{extensionMethodName}}(this SearchBar element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
					{
						ArgumentNullException.ThrowIfNull(element);
						ArgumentNullException.ThrowIfNull(color);
						if (element is not SearchBar textStyleElement)
						{
							throw new ArgumentException("Element must implement ITextStyle", nameof(element));
						}

						element.TextColor ??= Colors.Transparent;

						var animationCompletionSource = new TaskCompletionSource<bool>();
						try
						{
							var animation = new Animation();
							animation.Add(0, 1, CreateRedAnimation(textStyleElement, color.Red));
							animation.Add(0, 1, CreateGreenAnimation(textStyleElement, color.Green));
							animation.Add(0, 1, CreateBlueAnimation(textStyleElement, color.Blue));
							animation.Add(0, 1, CreateAlphaAnimation(textStyleElement, color.Alpha));
							animation.Commit(textStyleElement, nameof({{extensionMethodName}}), rate, length, easing, (d, b) =>
							{
								animationCompletionSource.SetResult(true);
							});
						}
						catch (ArgumentException e)
						{
							Trace.WriteLine($"{e.GetType().Name} thrown in {typeof({{colorAnimationExtensionsClassName}}_SearchBar).FullName}: {e.Message}");
							animationCompletionSource.SetResult(false);
						}

						return animationCompletionSource.Task.WaitAsync(token);
					}

					internal static Animation CreateRedAnimation(SearchBar element, float targetRed)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithRed(v);
						}, element.TextColor.Red, targetRed);
					}

					internal static Animation CreateGreenAnimation(SearchBar element, float targetGreen)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithGreen(v);
						}, element.TextColor.Green, targetGreen);
					}

					internal static Animation CreateBlueAnimation(SearchBar element, float targetBlue)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithBlue(v);
						}, element.TextColor.Blue, targetBlue);
					}

					internal static Animation CreateAlphaAnimation(SearchBar element, float targetAlpha)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithAlpha((float)v);
						}, element.TextColor.Alpha, targetAlpha);
					}
				}
				""");

			postInitializationContext.AddSource($"{colorAnimationExtensionsClassName}_TimePicker.g.cs",
				$$"""
				#nullable enable
				using System.CodeDom.Compiler;
				using System.Diagnostics;
				using System.Diagnostics.CodeAnalysis;
				using CommunityToolkit.Maui.Core.Extensions;
				namespace Microsoft.Maui.Controls;

				[ExcludeFromCodeCoverage]
				[GeneratedCode("{{typeof(TextColorToGenerator).FullName}}", "1.0.0.0")]
				static class {{colorAnimationExtensionsClassName}}_TimePicker
				{
					public static Task<bool> {{extensionMethodName}}(this TimePicker element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
					{
						ArgumentNullException.ThrowIfNull(element);
						ArgumentNullException.ThrowIfNull(color);
						if (element is not TimePicker textStyleElement)
						{
							throw new ArgumentException("Element must implement ITextStyle", nameof(element));
						}

						element.TextColor ??= Colors.Transparent;

						var animationCompletionSource = new TaskCompletionSource<bool>();
						try
						{
							var animation = new Animation();
							animation.Add(0, 1, CreateRedAnimation(textStyleElement, color.Red));
							animation.Add(0, 1, CreateGreenAnimation(textStyleElement, color.Green));
							animation.Add(0, 1, CreateBlueAnimation(textStyleElement, color.Blue));
							animation.Add(0, 1, CreateAlphaAnimation(textStyleElement, color.Alpha));
							animation.Commit(textStyleElement, nameof({{extensionMethodName}}), rate, length, easing, (d, b) =>
							{
								animationCompletionSource.SetResult(true);
							});
						}
						catch (ArgumentException e)
						{
							Trace.WriteLine($"{e.GetType().Name} thrown in {typeof({{colorAnimationExtensionsClassName}}_TimePicker).FullName}: {e.Message}");
							animationCompletionSource.SetResult(false);
						}

						return animationCompletionSource.Task.WaitAsync(token);
					}

					internal static Animation CreateRedAnimation(TimePicker element, float targetRed)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithRed(v);
						}, element.TextColor.Red, targetRed);
					}

					internal static Animation CreateGreenAnimation(TimePicker element, float targetGreen)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithGreen(v);
						}, element.TextColor.Green, targetGreen);
					}

					internal static Animation CreateBlueAnimation(TimePicker element, float targetBlue)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithBlue(v);
						}, element.TextColor.Blue, targetBlue);
					}

					internal static Animation CreateAlphaAnimation(TimePicker element, float targetAlpha)
					{
						return new Animation(v =>
						{
							element.TextColor = element.TextColor.WithAlpha((float)v);
						}, element.TextColor.Alpha, targetAlpha);
					}
				}
				""");
		});
}
