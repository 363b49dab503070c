using System;
using System.Collections.ObjectModel;
using System.Linq;
using Wallpaper.Models;
using Wallpaper.Tool;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// The words offered under the search box: the wallpaper categories in the current language.
    /// </summary>
    public class SearchKeyHelper
    {
        public static SearchKeyHelper Instance { get; } = new SearchKeyHelper();

        private const int WordCount = 6;

        private readonly Random random = new Random();

        /// <summary>
        /// Six of the words in a new random order on each call, so "change" shows another set.
        /// </summary>
        public ObservableCollection<SearchWordModel> GetSearchWordModels()
        {
            var words = new[]
            {
                StaticTextLoader.Anime, StaticTextLoader.Beauty, StaticTextLoader.Scenery, StaticTextLoader.Pets,
                StaticTextLoader.SciFi, StaticTextLoader.Fresh, StaticTextLoader.Funny,
            };
            return new ObservableCollection<SearchWordModel>(words
                .Where(w => !string.IsNullOrEmpty(w))
                .OrderBy(w => random.Next())
                .Take(WordCount)
                .Select(w => new SearchWordModel { Word = w }));
        }
    }
}
