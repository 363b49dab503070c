// FOR TESTS ONLY. The test project may set the stand-in user's state through UserInfo's internal
// setters (e.g. AppManager.Current.Account.User.IsVip = true); the program (004) cannot, so only a
// test's own call ever makes a user VIP.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Wallpaper.Tests")]
