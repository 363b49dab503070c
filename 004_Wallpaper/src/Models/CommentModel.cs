/*
 * Holds a question and answer pair, each with optional text and an image source.
 */
namespace Wallpaper.Models
{
    public class CommentModel
    {
        public string Question { get; set; }
        public string Answer { get; set; }
        public System.Windows.Media.ImageSource QuestionImage { get; set; }
        public System.Windows.Media.ImageSource AnswerImage { get; set; }
    }
}
