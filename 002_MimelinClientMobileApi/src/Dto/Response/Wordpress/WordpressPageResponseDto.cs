/*
 * Shape of a WordPress REST page or post. Title, excerpt and content each arrive as an object
 * whose rendered field holds HTML.
 */
using System;

namespace Mimelin.Client.Mobile.Api.Dto.Response.Wordpress
{
    public class WordpressPageResponseDto
    {
        public RenderedResponseDto Title { get; set; }
        public RenderedResponseDto Excerpt { get; set; }
        public RenderedResponseDto Content { get; set; }
        public DateTime Date { get; set; }
    }
    public class RenderedResponseDto
    {
        public string Rendered { get; set; }
    }
}
