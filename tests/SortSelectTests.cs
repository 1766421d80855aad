/*
 * Tests the jobs through the example host's page, and the component's rules through its model.
 */
using GALREVAN.OPACModules.LibrarySortSelect.Components;
using GALREVAN.OPACModules.LibrarySortSelect.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using System;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Sort selector tests
/// </summary>
public class SortSelectTests
{
    /// <summary>
    /// Each call builds a new in-memory copy of the example host, so no state is carried from one
    /// page test to the next.
    /// </summary>
    static Task<string> Page(string url)
    {
        return new WebApplicationFactory<Program>().CreateClient().GetStringAsync(url);
    }

    /// <summary>
    /// Builds the component without the host, passing null for its four services; settings are JSON
    /// members without braces, so "" yields {"ModuleConfig":{}}.
    /// </summary>
    static async Task<LibrarySortSelectViewModel> Model(string settings, string query = "")
    {
        var http = new DefaultHttpContext { Request = { QueryString = new(query) } };
        var component = new LibrarySortSelectViewComponent(null, null, null, null);
        // The view context gives the component a request whose query string comes from the query
        // argument.
        component.ViewComponentContext = new() { ViewContext = new() { HttpContext = http, ViewData = new(new EmptyModelMetadataProvider(), new()) } };
        // The cast assumes the component returns a view result; any other result type fails the
        // test with InvalidCastException.
        var result = (ViewViewComponentResult)await component.InvokeAsync("{\"ModuleConfig\":{" + settings + "}}");
        return (LibrarySortSelectViewModel)result.ViewData.Model;
    }

    [Fact]
    public async Task PageShowsTitleAndEveryOption()
    {
        var html = await Page("/");
        Assert.Contains("<h2>Sort by</h2>", html);
        // Razor HTML-encodes the plus sign, so "+title" appears as &#x2B;title in the markup.
        Assert.Contains("<option value=\"&#x2B;title\">Title</option>", html);
        Assert.Contains("<option value=\"-year\">Newest</option>", html);
    }

    [Fact]
    public async Task SortParameterMarksItsOption()
    {
        // The query says only "title", and the option whose value carries the plus sign is the one
        // marked selected.
        Assert.Contains("\"&#x2B;title\" selected=\"selected\"", await Page("/?sort=title"));
    }

    [Fact]
    public async Task MissingSettingsAndSortGiveDefaults()
    {
        var model = await Model("");
        Assert.True(model.ShowTitle);
        Assert.Null(model.Content);
        Assert.Equal("", model.CurrentSort);
    }

    [Theory]
    [InlineData("\"\"", true)]
    [InlineData("\"false\"", false)]
    public async Task ShowTitleIsShownUnlessFalse(string value, bool shown)
    {
        Assert.Equal(shown, (await Model("\"ShowTitle\":" + value)).ShowTitle);
    }

    [Fact]
    public async Task ShowTitleOtherTextThrows()
    {
        await Assert.ThrowsAsync<FormatException>(() => Model("\"ShowTitle\":\"yes\""));
    }

    [Theory]
    [InlineData("+title+", "+title")]
    [InlineData("-year", "-year")]
    public async Task SortIsNormalised(string sort, string expected)
    {
        Assert.Equal(expected, (await Model("", "?sort=" + sort)).CurrentSort);
    }
}
