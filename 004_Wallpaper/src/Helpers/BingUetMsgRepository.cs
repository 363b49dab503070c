using System.IO;
using LiteDB;
using Wallpaper.Config;
using Wallpaper.Models;

namespace Wallpaper.Helpers
{
    /// <summary>
    /// The UET message queue, a LiteDB file under the app data folder that the Wallpaper.BingUET
    /// helper process reads too. The file is opened in shared mode for each write, so it is never
    /// held open between messages.
    /// </summary>
    public class BingUetMsgRepository
    {
        public const string CollectionName = "BingUetMsg";

        public readonly string _dbPath;

        public BingUetMsgRepository()
        {
            _dbPath = Path.Combine(AppConfigManager.AppDataPath, "BingUetMsg.db");
        }

        public void Insert(BingUetMsgModel model)
        {
            using (var db = new LiteDatabase(new ConnectionString { Filename = _dbPath, Connection = ConnectionType.Shared }))
            {
                db.GetCollection<BingUetMsgModel>(CollectionName).Insert(model);
            }
        }
    }
}
