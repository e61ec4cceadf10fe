using CommunityToolkit.Maui.SourceGenerators.Generators;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace Mimelin.Client.Mobile.Tests;

public class TextColorToGeneratorTests
{
    [Fact]
    public void Emits_TextColorTo_for_SearchBar_and_TimePicker()
    {
        var driver = CSharpGeneratorDriver.Create(new TextColorToGenerator())
            .RunGenerators(CSharpCompilation.Create("App"));

        var sources = driver.GetRunResult().Results.Single().GeneratedSources;

        Assert.Equal(["ColorAnimationExtensions_SearchBar.g.cs", "ColorAnimationExtensions_TimePicker.g.cs"], sources.Select(s => s.HintName));
        foreach (var (source, control) in sources.Zip(["SearchBar", "TimePicker"]))
        {
            var tree = CSharpSyntaxTree.ParseText(source.SourceText);
            Assert.Empty(tree.GetDiagnostics());
            var text = source.SourceText.ToString();
            Assert.Contains($"static class ColorAnimationExtensions_{control}", text);
            Assert.Contains($"public static Task<bool> TextColorTo(this {control} element, Color color", text);
        }
    }
}
