/*
 * Seeds an Android SQLite database with fixed starting rows: one genre, three albums under it, a
 * catalogue of YouTube video records spread over those albums, a single update-settings row, a
 * single app-info row, menu entries, a list of related apps and two language rows. Every method
 * takes the open database from its caller, runs literal INSERT statements through ExecSQL, and
 * keeps no state of its own between calls. The IDs link tables to one another. Album rows point at
 * genre 1, video rows point at albums 1 to 3, and the update row records the highest genre, album
 * and item IDs. These links mean rows added to one method usually require matching edits in
 * another. The class opens no transaction, so grouping the calls atomically is up to the caller.
 */
using Android.App;
using Android.Content;
using Android.Database.Sqlite;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace com.mibevo.skbh.Classes
{
	/// <summary>
	/// A stateless set of seeding routines. It has no fields and no constructor logic, so any
	/// instance behaves the same as any other, and the only thing shared between calls is the
	/// SQLiteDatabase passed in. Each method returns void and reports failure only by letting the
	/// exception from ExecSQL propagate. Calling a method on a null database throws
	/// NullReferenceException before any SQL runs. Because each statement carries explicit ID
	/// values, running a method twice against the same tables repeats those IDs. Whether the second
	/// run fails depends on the uniqueness constraints the tables were created with.
	/// </summary>
	public class DBInsert
	{
		/// <summary>
		/// Inserts the only Genre row, with GenreID 1. Albums inserted by InsertAlbums carry
		/// GenreID 1, so they attach to this row. If the schema declares and enforces a foreign key
		/// from Album to Genre, this method has to run before InsertAlbums.
		/// </summary>
		public void InsertGenres(SQLiteDatabase db)
		{
			// Square brackets quote identifiers, which SQLite accepts alongside double quotes. The
			// statement lists nine columns and supplies nine values in the same order. The image,
			// Hindi-name and description columns get empty text rather than NULL. The numbers for
			// Mode, SortType and ListingSource are stored exactly as written.
			db.ExecSQL ("INSERT INTO [Genre] ([GenreID], [GenreName], [GenreImage], [GenreNameHindi], [Description], [DescriptionHindi], [Mode], [SortType], [ListingSource])" +
				" VALUES 	(1, 'Funny Videos', '', '', '', '', 3, 2, 0)");
			
		}

		/// <summary>
		/// Inserts three Album rows, IDs 1 to 3, all with GenreID 1 to match the genre from
		/// InsertGenres. Video rows from InsertYoutubeItems refer to these IDs through their
		/// AlbumID column. Renumbering or removing an album here therefore leaves those video rows
		/// pointing at an ID with no album row. In each row SearchTag repeats AlbumName.
		/// </summary>
		public void InsertAlbums(SQLiteDatabase db)
		{
			// Album 1 is the target of most video rows. It covers ItemIDs 142 to 185 and also 223,
			// which comes to 45 of the 82 rows. The nine columns line up one to one with the nine
			// values.
			db.ExecSQL ("INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumImage], [SearchTag], [albumnamehindi], [descriptionhindi], [mode], [Filename]) " +
				"VALUES 	(1, 1, 'Kids', '', 'Kids', '', '', 3, '')");
			// Album 2 takes ItemIDs 186 to 213 in InsertYoutubeItems, which is 28 rows.
			db.ExecSQL ("INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumImage], [SearchTag], [albumnamehindi], [descriptionhindi], [mode], [Filename]) " +
				"VALUES 	(2, 1, 'Pets', '', 'Pets', '', '', 3, '')");
			// Album 3, the highest album ID inserted, takes ItemIDs 214 to 222, nine rows.
			// InsertUpdateInfo stores LastAlbumID 3, so adding an album 4 here means raising that
			// value too.
			db.ExecSQL ("INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumImage], [SearchTag], [albumnamehindi], [descriptionhindi], [mode], [Filename]) " +
				"VALUES 	(3, 1, 'Funny Animals', '', 'Funny Animals', '', '', 3, '')");
		}

		/// <summary>
		/// Inserts 82 AppYoutubeItems rows, ItemIDs 142 to 223 in ascending order, each as its own
		/// ExecSQL call with the full 16-column list repeated. Each statement runs in SQLite's
		/// autocommit mode unless the caller has begun a transaction. A failure part-way through
		/// therefore keeps the rows already inserted and skips the rest, and the exception goes
		/// back to the caller. Adding or renaming a column means editing every statement, because
		/// no shared string or parameter binding is used. The highest ItemID, 223, is the value
		/// InsertUpdateInfo stores as LastItemID.
		/// </summary>
		public void InsertYoutubeItems(SQLiteDatabase db)
		{
			// The 16 values follow the column list in order: ItemID, title, channel title, a
			// day-first date-time string, VideoID, then four thumbnail URLs, a view count, a
			// duration as hh:mm:ss text, AppItemOrderID, AlbumID, NULL SubTitle, NULL Tags and
			// ChannelID. In this row the ItemID and AppItemOrderID are both 142. The same holds in
			// every row here: AppItemOrderID always equals ItemID, so ordering by either column
			// gives the same sequence. The maximum-resolution thumbnail is empty text here, while
			// SubTitle and Tags are NULL. A reader checking for a missing value must therefore
			// test both ways.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(142, 'Kids Funny Video ★ Funny Baby Fails Compilation ★ Try not to Laugh', 'Baby Popcy', '03-10-2016 18:45:32', 'o-ajSt2FcT0', 'https://i.ytimg.com/vi/o-ajSt2FcT0/default.jpg', 'https://i.ytimg.com/vi/o-ajSt2FcT0/mqdefault.jpg', 'https://i.ytimg.com/vi/o-ajSt2FcT0/hqdefault.jpg', '', 53492367, '00:07:11', 142, 1, NULL, NULL, 'UCBZxKBYtvBtzXQ_1IKnZMDw')");
			// The ChannelID value in this row appears again in ItemIDs 147, 152, 155, 159, 175 and
			// 176. ChannelID is not unique across rows, and several videos can share one channel.
			// The PublishedAt text starts with a day value above 12. That shows the field order is
			// day, month, year. As plain text these values do not sort in time order, so they must
			// be parsed before being compared.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(143, 'TRY TO STOP LAUGHING at these FUNNY KID VIDEOS - Funny KID & BABY compilation', 'Tiger FunnyWorks', '31-07-2017 10:00:02', 'O_Ye8he2lTI', 'https://i.ytimg.com/vi/O_Ye8he2lTI/default.jpg', 'https://i.ytimg.com/vi/O_Ye8he2lTI/mqdefault.jpg', 'https://i.ytimg.com/vi/O_Ye8he2lTI/hqdefault.jpg', '', 5736041, '00:10:06', 143, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(144, 'Best of Kids Fail Compilation | Funny Videos Kids Fails', 'Watch Me', '15-09-2016 21:01:24', 'G5VPnuPMT3k', 'https://i.ytimg.com/vi/G5VPnuPMT3k/default.jpg', 'https://i.ytimg.com/vi/G5VPnuPMT3k/mqdefault.jpg', 'https://i.ytimg.com/vi/G5VPnuPMT3k/hqdefault.jpg', '', 485890, '00:04:32', 144, 1, NULL, NULL, 'UCMHT0AehQD0SU60AECc6FRg')");
			// This row has all four thumbnail URLs filled in. Each URL is built from the row's own
			// VideoID, so changing a VideoID means changing four URLs along with it. At 204723114,
			// its ViewCount is the largest in the table. That still fits in a signed 32-bit
			// integer, whose limit is 2147483647, so reading it as int does not overflow.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(145, 'TRY NOT TO LAUGH or GRIN - Funny Kids Fails Compilation 2016 Part 8 by Life Awesome', 'Life Awesome', '20-11-2016 16:25:01', '4TnQ99ESoKM', 'https://i.ytimg.com/vi/4TnQ99ESoKM/default.jpg', 'https://i.ytimg.com/vi/4TnQ99ESoKM/mqdefault.jpg', 'https://i.ytimg.com/vi/4TnQ99ESoKM/hqdefault.jpg', 'https://i.ytimg.com/vi/4TnQ99ESoKM/maxresdefault.jpg', 204723114, '00:15:58', 145, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			// The Duration here is '01:01:37', the only value with a non-zero hour field. It shows
			// that the hh:mm:ss text carries hours when needed. To get seconds, multiply hours by
			// 3600 and minutes by 60, then add the seconds: 3600 + 60 + 37 = 3697.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(146, 'Funny Animals Cartoons Compilation Just for Kids, Babies Gamemovie', 'Cartoon Corner TV', '21-01-2015 03:01:24', '3U6MiVL0D2Y', 'https://i.ytimg.com/vi/3U6MiVL0D2Y/default.jpg', 'https://i.ytimg.com/vi/3U6MiVL0D2Y/mqdefault.jpg', 'https://i.ytimg.com/vi/3U6MiVL0D2Y/hqdefault.jpg', '', 99544521, '01:01:37', 146, 1, NULL, NULL, 'UC6es9riI6gbnPU0ePcwUE9A')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(147, 'FUNNY BABY & KID VIDEOS that will make you LAUGH & HAPPY - Funny & cute compilation', 'Tiger FunnyWorks', '26-06-2017 09:30:00', 'NU6BpkTbM-A', 'https://i.ytimg.com/vi/NU6BpkTbM-A/default.jpg', 'https://i.ytimg.com/vi/NU6BpkTbM-A/mqdefault.jpg', 'https://i.ytimg.com/vi/NU6BpkTbM-A/hqdefault.jpg', '', 343326, '00:10:06', 147, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(148, 'TRY NOT TO LAUGH or GRIN: Funny Kids Fails Compilation 2017 | Best Funny Baby Fails 2017', 'Life Awesome', '29-03-2017 16:19:16', 'NfcqHs2DGuc', 'https://i.ytimg.com/vi/NfcqHs2DGuc/default.jpg', 'https://i.ytimg.com/vi/NfcqHs2DGuc/mqdefault.jpg', 'https://i.ytimg.com/vi/NfcqHs2DGuc/hqdefault.jpg', 'https://i.ytimg.com/vi/NfcqHs2DGuc/maxresdefault.jpg', 32735583, '00:10:09', 148, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			// The title contains two spaces in a row. Inside a quoted SQL literal these are stored
			// exactly as written, and SQLite does not collapse whitespace in text values.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(149, 'TRY NOT TO LAUGH-Funny Kid  Fails Compilation 2016 (Part 9)', 'Vines Motion', '12-10-2016 04:43:40', '57hP8tfRkgs', 'https://i.ytimg.com/vi/57hP8tfRkgs/default.jpg', 'https://i.ytimg.com/vi/57hP8tfRkgs/mqdefault.jpg', 'https://i.ytimg.com/vi/57hP8tfRkgs/hqdefault.jpg', '', 36596203, '00:12:07', 149, 1, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(150, 'Funny Watermelon Baby - Funny Baby Videos Compilation', 'Baby Popcy', '08-08-2015 18:44:00', 'CumdxbIMjVI', 'https://i.ytimg.com/vi/CumdxbIMjVI/default.jpg', 'https://i.ytimg.com/vi/CumdxbIMjVI/mqdefault.jpg', 'https://i.ytimg.com/vi/CumdxbIMjVI/hqdefault.jpg', 'https://i.ytimg.com/vi/CumdxbIMjVI/maxresdefault.jpg', 9634901, '00:17:54', 150, 1, NULL, NULL, 'UCBZxKBYtvBtzXQ_1IKnZMDw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(151, 'FUN CHALLENGE: Try NOT to laugh - Funny & cute dogs and kids', 'Tiger FurryEntertainment', '01-04-2017 19:22:52', 's8n16rns-iM', 'https://i.ytimg.com/vi/s8n16rns-iM/default.jpg', 'https://i.ytimg.com/vi/s8n16rns-iM/mqdefault.jpg', 'https://i.ytimg.com/vi/s8n16rns-iM/hqdefault.jpg', '', 14326588, '00:10:26', 151, 1, NULL, NULL, 'UCh26jOuo3ejHh95V0yau3gA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(152, 'Cute and funny BABY & TODDLER & KID videos #5 - Funny and cute compilation - Watch and laugh!', 'Tiger FunnyWorks', '14-09-2016 11:03:30', 'fwsSmBcxzT8', 'https://i.ytimg.com/vi/fwsSmBcxzT8/default.jpg', 'https://i.ytimg.com/vi/fwsSmBcxzT8/mqdefault.jpg', 'https://i.ytimg.com/vi/fwsSmBcxzT8/hqdefault.jpg', '', 3226186, '00:10:13', 152, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(153, 'TRY NOT TO LAUGH or GRIN: Funny Kids Fails Compilation 2017 | Best Funny Kids vs Animals Videos 2017', 'Life Awesome', '16-09-2017 16:02:27', '9fYm6FtXKsQ', 'https://i.ytimg.com/vi/9fYm6FtXKsQ/default.jpg', 'https://i.ytimg.com/vi/9fYm6FtXKsQ/mqdefault.jpg', 'https://i.ytimg.com/vi/9fYm6FtXKsQ/hqdefault.jpg', 'https://i.ytimg.com/vi/9fYm6FtXKsQ/maxresdefault.jpg', 4970508, '00:10:22', 153, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(154, 'Very Funny Video Clips |Funny Videos For Kids |All In One Tv bd', 'All in one Tv bd', '07-08-2017 05:49:01', 'bsYv3ltrTCQ', 'https://i.ytimg.com/vi/bsYv3ltrTCQ/default.jpg', 'https://i.ytimg.com/vi/bsYv3ltrTCQ/mqdefault.jpg', 'https://i.ytimg.com/vi/bsYv3ltrTCQ/hqdefault.jpg', 'https://i.ytimg.com/vi/bsYv3ltrTCQ/maxresdefault.jpg', 2426619, '00:06:39', 154, 1, NULL, NULL, 'UCy9qISYZNCLLjURBlyXjExA')");
			// The VideoID here begins with a hyphen. Inside single quotes that is just a character
			// of the text and not a minus sign or a comment marker. Only a doubled hyphen outside
			// quotes would start an SQL comment.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(155, 'Kids & Toddlers & Their ridiculous behavior are just the funniest - Funny & cute compilation', 'Tiger FunnyWorks', '06-07-2016 13:52:11', '-V5IikKCuyg', 'https://i.ytimg.com/vi/-V5IikKCuyg/default.jpg', 'https://i.ytimg.com/vi/-V5IikKCuyg/mqdefault.jpg', 'https://i.ytimg.com/vi/-V5IikKCuyg/hqdefault.jpg', '', 15489529, '00:10:02', 155, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			// The Duration here is '00:01:17', or 77 seconds, which is one of the shortest in the
			// table. ItemIDs 178 to 180 from the same channel are also under two minutes.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(156, 'Kids Dancing Funny Video', 'Tolly vids', '09-09-2013 12:53:36', '-55DiIxjHCc', 'https://i.ytimg.com/vi/-55DiIxjHCc/default.jpg', 'https://i.ytimg.com/vi/-55DiIxjHCc/mqdefault.jpg', 'https://i.ytimg.com/vi/-55DiIxjHCc/hqdefault.jpg', 'https://i.ytimg.com/vi/-55DiIxjHCc/maxresdefault.jpg', 25078252, '00:01:17', 156, 1, NULL, NULL, 'UCjbDjMgYJyxV952IQZurfCQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(157, 'TRY NOT TO LAUGH or GRIN Funny Kids Fails Compilation 2017 | Cute Kids Fails Funny Videos 2017', 'Life Awesome', '09-09-2017 16:00:05', 'r9VV7iGlsbw', 'https://i.ytimg.com/vi/r9VV7iGlsbw/default.jpg', 'https://i.ytimg.com/vi/r9VV7iGlsbw/mqdefault.jpg', 'https://i.ytimg.com/vi/r9VV7iGlsbw/hqdefault.jpg', 'https://i.ytimg.com/vi/r9VV7iGlsbw/maxresdefault.jpg', 2394180, '00:10:16', 157, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(158, 'Try Not To Laugh or Grin Watching Funny Kids Fails Compilation 2017 | Funniest Kid Fails August 2017', 'Life Awesome', '01-08-2017 16:00:05', 'mwrkt4Yp7zA', 'https://i.ytimg.com/vi/mwrkt4Yp7zA/default.jpg', 'https://i.ytimg.com/vi/mwrkt4Yp7zA/mqdefault.jpg', 'https://i.ytimg.com/vi/mwrkt4Yp7zA/hqdefault.jpg', 'https://i.ytimg.com/vi/mwrkt4Yp7zA/maxresdefault.jpg', 1480508, '00:10:06', 158, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(159, 'Funny children are just the best at entertaining us - Funny  toddler & kids compilation', 'Tiger FunnyWorks', '26-06-2016 13:43:55', '1-drtOAgH_o', 'https://i.ytimg.com/vi/1-drtOAgH_o/default.jpg', 'https://i.ytimg.com/vi/1-drtOAgH_o/mqdefault.jpg', 'https://i.ytimg.com/vi/1-drtOAgH_o/hqdefault.jpg', '', 6323094, '00:10:13', 159, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(160, 'Funny Kids Fails Compilation 2017 (PART 12) | Funny Kids Videos That Make You Laugh so Hard You Cry', 'Life Awesome', '06-03-2017 12:30:02', 'Pphg-68Ld44', 'https://i.ytimg.com/vi/Pphg-68Ld44/default.jpg', 'https://i.ytimg.com/vi/Pphg-68Ld44/mqdefault.jpg', 'https://i.ytimg.com/vi/Pphg-68Ld44/hqdefault.jpg', 'https://i.ytimg.com/vi/Pphg-68Ld44/maxresdefault.jpg', 1333200, '00:10:23', 160, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(161, 'Try Not To Laugh Watching Funny Kids Video / Best Fails of September 2017 Pt.1 - Vine Age✔', 'Vine Age', '05-09-2017 18:43:21', '4Dntjz8O_pg', 'https://i.ytimg.com/vi/4Dntjz8O_pg/default.jpg', 'https://i.ytimg.com/vi/4Dntjz8O_pg/mqdefault.jpg', 'https://i.ytimg.com/vi/4Dntjz8O_pg/hqdefault.jpg', 'https://i.ytimg.com/vi/4Dntjz8O_pg/maxresdefault.jpg', 68659, '00:14:02', 161, 1, NULL, NULL, 'UCfF6ZjZ4R8-RZBFaLPhQ-xA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(162, 'Try Not To Laugh Watching Funny Animals Compilation 2017 | Funny Kids vs Animals Videos 2017', 'Life Awesome', '14-09-2017 13:00:03', 'V3e_-l-Ciwg', 'https://i.ytimg.com/vi/V3e_-l-Ciwg/default.jpg', 'https://i.ytimg.com/vi/V3e_-l-Ciwg/mqdefault.jpg', 'https://i.ytimg.com/vi/V3e_-l-Ciwg/hqdefault.jpg', 'https://i.ytimg.com/vi/V3e_-l-Ciwg/maxresdefault.jpg', 395023, '00:10:06', 162, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(163, 'TRY NOT to LAUGH or GRIN - Funniest Kids Fails Compilation 2017 | Funny Vine', 'Funny Vines', '12-09-2017 18:00:03', 'RMzVQdJlDuI', 'https://i.ytimg.com/vi/RMzVQdJlDuI/default.jpg', 'https://i.ytimg.com/vi/RMzVQdJlDuI/mqdefault.jpg', 'https://i.ytimg.com/vi/RMzVQdJlDuI/hqdefault.jpg', 'https://i.ytimg.com/vi/RMzVQdJlDuI/maxresdefault.jpg', 500287, '00:11:15', 163, 1, NULL, NULL, 'UCd07rKJ7Q0pg5ths7Pz8k8Q')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(164, 'TRY NOT TO LAUGH-Funny Kid Fails Compilation 2016', 'Vines Motion', '21-05-2016 06:30:44', 'jZViOEv90dI', 'https://i.ytimg.com/vi/jZViOEv90dI/default.jpg', 'https://i.ytimg.com/vi/jZViOEv90dI/mqdefault.jpg', 'https://i.ytimg.com/vi/jZViOEv90dI/hqdefault.jpg', '', 37591921, '00:10:01', 164, 1, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(165, 'Best of February 2016 Cute Funny Kids', 'Kyoot', '01-03-2016 20:00:00', 'Gh8NmBW_-jg', 'https://i.ytimg.com/vi/Gh8NmBW_-jg/default.jpg', 'https://i.ytimg.com/vi/Gh8NmBW_-jg/mqdefault.jpg', 'https://i.ytimg.com/vi/Gh8NmBW_-jg/hqdefault.jpg', 'https://i.ytimg.com/vi/Gh8NmBW_-jg/maxresdefault.jpg', 7787918, '00:03:54', 165, 1, NULL, NULL, 'UCI8V0wOaigGdBpv5uk7DxxQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(166, 'Try Not To Laugh or Grin Funny Kids vs Animals Vines Compilation 2017 | Funny Kids Fails Vines 2017', 'Life Awesome', '19-07-2017 16:00:08', 'v12MKCc3hxc', 'https://i.ytimg.com/vi/v12MKCc3hxc/default.jpg', 'https://i.ytimg.com/vi/v12MKCc3hxc/mqdefault.jpg', 'https://i.ytimg.com/vi/v12MKCc3hxc/hqdefault.jpg', 'https://i.ytimg.com/vi/v12MKCc3hxc/maxresdefault.jpg', 2127583, '00:10:22', 166, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(167, 'Funny Kids Laughing Hysterically Compilation ★ Best Funny Babies Videos', 'KidsChannel', '29-04-2016 07:59:47', 'dmVzCf_G1-k', 'https://i.ytimg.com/vi/dmVzCf_G1-k/default.jpg', 'https://i.ytimg.com/vi/dmVzCf_G1-k/mqdefault.jpg', 'https://i.ytimg.com/vi/dmVzCf_G1-k/hqdefault.jpg', 'https://i.ytimg.com/vi/dmVzCf_G1-k/maxresdefault.jpg', 40392303, '00:17:27', 167, 1, NULL, NULL, 'UClCfI8Gv1lod3TP8ny3QUcg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(168, 'Animals never fail to make us laugh - Super funny animal compilation', 'Tiger Productions', '06-05-2016 13:19:02', 'QpNXHJGfGYo', 'https://i.ytimg.com/vi/QpNXHJGfGYo/default.jpg', 'https://i.ytimg.com/vi/QpNXHJGfGYo/mqdefault.jpg', 'https://i.ytimg.com/vi/QpNXHJGfGYo/hqdefault.jpg', '', 31502750, '00:11:55', 168, 1, NULL, NULL, 'UCKy3MG7_If9KlVuvw3rPMfw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(169, 'Top Ten Funny Kids || JukinVideo Top Ten', 'JukinVideo', '09-08-2017 17:00:31', 'syx9pH3RNRg', 'https://i.ytimg.com/vi/syx9pH3RNRg/default.jpg', 'https://i.ytimg.com/vi/syx9pH3RNRg/mqdefault.jpg', 'https://i.ytimg.com/vi/syx9pH3RNRg/hqdefault.jpg', 'https://i.ytimg.com/vi/syx9pH3RNRg/maxresdefault.jpg', 138557, '00:03:54', 169, 1, NULL, NULL, 'UCsVXjNRWJMyXViNLM2pyMfg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(170, 'Try Not To Laugh Watching Funny Kids Fails Compilation 2017 | Best Fails & Funny Baby Videos', 'Life Awesome', '27-08-2017 16:00:02', 'gNkWaNQ2_II', 'https://i.ytimg.com/vi/gNkWaNQ2_II/default.jpg', 'https://i.ytimg.com/vi/gNkWaNQ2_II/mqdefault.jpg', 'https://i.ytimg.com/vi/gNkWaNQ2_II/hqdefault.jpg', 'https://i.ytimg.com/vi/gNkWaNQ2_II/maxresdefault.jpg', 2491654, '00:10:03', 170, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(171, 'TRY NOT TO LAUGH or GRIN: Funny Kids Fails Compilation 2017 | Top 10 Funny Baby Fails Videos 2017', 'Life Awesome', '21-07-2017 16:00:30', 'blOqZzG6J1w', 'https://i.ytimg.com/vi/blOqZzG6J1w/default.jpg', 'https://i.ytimg.com/vi/blOqZzG6J1w/mqdefault.jpg', 'https://i.ytimg.com/vi/blOqZzG6J1w/hqdefault.jpg', 'https://i.ytimg.com/vi/blOqZzG6J1w/maxresdefault.jpg', 674443, '00:10:08', 171, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(172, 'Kid Funny Videos ★ Funny Baby Sleeping While Eating ★  Baby Cute Videos', 'Baby Popcy', '11-05-2017 13:20:20', 'TThDQp5HtQY', 'https://i.ytimg.com/vi/TThDQp5HtQY/default.jpg', 'https://i.ytimg.com/vi/TThDQp5HtQY/mqdefault.jpg', 'https://i.ytimg.com/vi/TThDQp5HtQY/hqdefault.jpg', '', 244629, '00:04:14', 172, 1, NULL, NULL, 'UCBZxKBYtvBtzXQ_1IKnZMDw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(173, 'Cute Baby Animals Compilation 2016  -  Funny Animal Videos for Kids || NEW HD', 'MAI PM', '13-08-2016 15:40:27', 'pdr4d-WeNKM', 'https://i.ytimg.com/vi/pdr4d-WeNKM/default.jpg', 'https://i.ytimg.com/vi/pdr4d-WeNKM/mqdefault.jpg', 'https://i.ytimg.com/vi/pdr4d-WeNKM/hqdefault.jpg', '', 732958, '00:10:05', 173, 1, NULL, NULL, 'UCIqWFhsJm2VU1ZuGrZnx3Pw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(174, 'TRY NOT TO LAUGH or GRIN Funny Kid Fails 2017 | Best Funny Fails 2017 | Funniest Cute Kids & Baby', 'Life Awesome', '19-08-2017 16:00:00', '48RMQyYilVI', 'https://i.ytimg.com/vi/48RMQyYilVI/default.jpg', 'https://i.ytimg.com/vi/48RMQyYilVI/mqdefault.jpg', 'https://i.ytimg.com/vi/48RMQyYilVI/hqdefault.jpg', 'https://i.ytimg.com/vi/48RMQyYilVI/maxresdefault.jpg', 601910, '00:10:06', 174, 1, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(175, 'The greatest BABY & TODDLER & KID videos #17 - Funny and cute compilation - Watch and laugh!', 'Tiger FunnyWorks', '02-11-2016 10:30:00', 'ZfQhifHtjjM', 'https://i.ytimg.com/vi/ZfQhifHtjjM/default.jpg', 'https://i.ytimg.com/vi/ZfQhifHtjjM/mqdefault.jpg', 'https://i.ytimg.com/vi/ZfQhifHtjjM/hqdefault.jpg', '', 11836329, '00:10:04', 175, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(176, 'LAUGH SUPER HARD with SUPER FUNNY KIDS - Funny BABY & KID FAIL compilation', 'Tiger FunnyWorks', '12-06-2017 09:30:01', 'v7xdxFWPopA', 'https://i.ytimg.com/vi/v7xdxFWPopA/default.jpg', 'https://i.ytimg.com/vi/v7xdxFWPopA/mqdefault.jpg', 'https://i.ytimg.com/vi/v7xdxFWPopA/hqdefault.jpg', '', 1826375, '00:10:06', 176, 1, NULL, NULL, 'UC9obdDRxQkmn_4YpcBMTYLw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(177, '*Try Not To Laugh Challenge* Funny Kids Fail Compilation 2016 | Best AFV Kids Funny Videos', 'All Of Vines', '07-12-2016 17:32:57', 'hQhQjY5hFVE', 'https://i.ytimg.com/vi/hQhQjY5hFVE/default.jpg', 'https://i.ytimg.com/vi/hQhQjY5hFVE/mqdefault.jpg', 'https://i.ytimg.com/vi/hQhQjY5hFVE/hqdefault.jpg', 'https://i.ytimg.com/vi/hQhQjY5hFVE/maxresdefault.jpg', 25092716, '00:10:32', 177, 1, NULL, NULL, 'UCrBYTP-sa4dtOjMWEBfR_Ng')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(178, 'Kids Dancing Funny Video - III', 'Tolly vids', '25-03-2017 21:53:17', 'tqqpbAr0-UQ', 'https://i.ytimg.com/vi/tqqpbAr0-UQ/default.jpg', 'https://i.ytimg.com/vi/tqqpbAr0-UQ/mqdefault.jpg', 'https://i.ytimg.com/vi/tqqpbAr0-UQ/hqdefault.jpg', 'https://i.ytimg.com/vi/tqqpbAr0-UQ/maxresdefault.jpg', 2463117, '00:01:31', 178, 1, NULL, NULL, 'UCjbDjMgYJyxV952IQZurfCQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(179, 'Kids Dancing Funny Video 4- SpiderMan Series', 'Tolly vids', '14-04-2017 18:08:24', '6mSnt2E_juQ', 'https://i.ytimg.com/vi/6mSnt2E_juQ/default.jpg', 'https://i.ytimg.com/vi/6mSnt2E_juQ/mqdefault.jpg', 'https://i.ytimg.com/vi/6mSnt2E_juQ/hqdefault.jpg', '', 3891899, '00:01:09', 179, 1, NULL, NULL, 'UCjbDjMgYJyxV952IQZurfCQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(180, 'Kids Funny Video - Part V', 'Tolly vids', '25-06-2017 11:52:08', '06wwBUDG_I0', 'https://i.ytimg.com/vi/06wwBUDG_I0/default.jpg', 'https://i.ytimg.com/vi/06wwBUDG_I0/mqdefault.jpg', 'https://i.ytimg.com/vi/06wwBUDG_I0/hqdefault.jpg', 'https://i.ytimg.com/vi/06wwBUDG_I0/maxresdefault.jpg', 155523, '00:01:36', 180, 1, NULL, NULL, 'UCjbDjMgYJyxV952IQZurfCQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(181, 'Top 5 Amazing Cute Evian Babies Surfing Dancing Rolling Funny Commercials and Making Of', 'Funny Commercials', '28-03-2017 19:26:37', '1xvvI2q_bB0', 'https://i.ytimg.com/vi/1xvvI2q_bB0/default.jpg', 'https://i.ytimg.com/vi/1xvvI2q_bB0/mqdefault.jpg', 'https://i.ytimg.com/vi/1xvvI2q_bB0/hqdefault.jpg', 'https://i.ytimg.com/vi/1xvvI2q_bB0/maxresdefault.jpg', 850824, '00:12:42', 181, 1, NULL, NULL, 'UCc34puv2B8dTn25POI2zFgw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(182, 'Try Not To Laugh At This Cute and Funny Pet Compilation | Funny Pet Videos', 'Funny Pet Videos', '16-09-2017 19:00:02', 'ufA5a__bTN8', 'https://i.ytimg.com/vi/ufA5a__bTN8/default.jpg', 'https://i.ytimg.com/vi/ufA5a__bTN8/mqdefault.jpg', 'https://i.ytimg.com/vi/ufA5a__bTN8/hqdefault.jpg', 'https://i.ytimg.com/vi/ufA5a__bTN8/maxresdefault.jpg', 18696, '00:10:58', 182, 1, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			// The channel title contains an apostrophe, written as two single quotes. That is
			// SQL's escape inside a single-quoted literal, and SQLite stores it as one apostrophe.
			// Any new title containing an apostrophe needs the same doubling. An unescaped one
			// ends the literal early, and ExecSQL then throws on the malformed statement.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(183, 'Best Water Fails of 2017 | Funny Fail Compilation', 'America''s Funniest Home Videos', '04-08-2017 14:21:38', '5G1KE1YOulA', 'https://i.ytimg.com/vi/5G1KE1YOulA/default.jpg', 'https://i.ytimg.com/vi/5G1KE1YOulA/mqdefault.jpg', 'https://i.ytimg.com/vi/5G1KE1YOulA/hqdefault.jpg', 'https://i.ytimg.com/vi/5G1KE1YOulA/maxresdefault.jpg', 8359647, '00:11:25', 183, 1, NULL, NULL, 'UC_zEzzq54Rm0iy7lmmZbCIg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(184, '*IF YOU LAUGH, YOU LOSE* 99.97% WILL LAUGH AT THIS VIDEO !!', 'Viral Trends', '20-02-2017 17:50:59', 'iBRk60CAgxA', 'https://i.ytimg.com/vi/iBRk60CAgxA/default.jpg', 'https://i.ytimg.com/vi/iBRk60CAgxA/mqdefault.jpg', 'https://i.ytimg.com/vi/iBRk60CAgxA/hqdefault.jpg', '', 20390821, '00:10:52', 184, 1, NULL, NULL, 'UCp0Bm-rd3VTCv_8-WHkm10g')");
			// ItemID 185 is the last row in the first unbroken run for AlbumID 1. The rows that
			// follow switch to album 2.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(185, 'PEOPLE ARE AWESOME 2017 (Kids Edition) AMAZING Kids', 'Pro Compilation', '10-01-2017 13:25:17', 's9xn6Lfy3WI', 'https://i.ytimg.com/vi/s9xn6Lfy3WI/default.jpg', 'https://i.ytimg.com/vi/s9xn6Lfy3WI/mqdefault.jpg', 'https://i.ytimg.com/vi/s9xn6Lfy3WI/hqdefault.jpg', '', 22070148, '00:10:02', 185, 1, NULL, NULL, 'UCQuC1lsmKmAQQYl_Kk-9R5w')");
			// From here the AlbumID value is 2, the second album inserted by InsertAlbums. This
			// continues through ItemID 213. The rows are grouped by album only by their position
			// in the code, and a query that needs per-album lists must filter on AlbumID.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(186, 'Funny Cats Compilation [MUST SEE] Funny Cat Videos 2016', 'AlotVines', '06-11-2016 21:07:53', 'hvdW86xcnco', 'https://i.ytimg.com/vi/hvdW86xcnco/default.jpg', 'https://i.ytimg.com/vi/hvdW86xcnco/mqdefault.jpg', 'https://i.ytimg.com/vi/hvdW86xcnco/hqdefault.jpg', 'https://i.ytimg.com/vi/hvdW86xcnco/maxresdefault.jpg', 2553738, '00:11:02', 186, 2, NULL, NULL, 'UCJzXOglovnHQAdrJtqwnPZg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(187, 'Babies annoying cats – Funny baby & cat compilation', 'Pet Clip Studio', '26-02-2015 23:35:23', 'HAXshy_uC5A', 'https://i.ytimg.com/vi/HAXshy_uC5A/default.jpg', 'https://i.ytimg.com/vi/HAXshy_uC5A/mqdefault.jpg', 'https://i.ytimg.com/vi/HAXshy_uC5A/hqdefault.jpg', '', 47897712, '00:06:21', 187, 2, NULL, NULL, 'UC6OLQi0Gi3S6QVxWnBMCB6Q')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(188, 'Funny babies annoying dogs - Cute dog & baby compilation', 'Tiger Productions', '29-09-2014 12:04:19', 'M1djO19aSFQ', 'https://i.ytimg.com/vi/M1djO19aSFQ/default.jpg', 'https://i.ytimg.com/vi/M1djO19aSFQ/mqdefault.jpg', 'https://i.ytimg.com/vi/M1djO19aSFQ/hqdefault.jpg', '', 37246417, '00:05:44', 188, 2, NULL, NULL, 'UCKy3MG7_If9KlVuvw3rPMfw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(189, 'Funniest Pets Vs Kids Video Compilation December 2016 | Funny Pet Videos', 'Funny Pet Videos', '23-12-2016 20:00:01', 'KL55ynSLWbA', 'https://i.ytimg.com/vi/KL55ynSLWbA/default.jpg', 'https://i.ytimg.com/vi/KL55ynSLWbA/mqdefault.jpg', 'https://i.ytimg.com/vi/KL55ynSLWbA/hqdefault.jpg', 'https://i.ytimg.com/vi/KL55ynSLWbA/maxresdefault.jpg', 520996, '00:10:47', 189, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(190, 'Animals are so funny that you can die of laughter - Funny animal compilation', 'Tiger Productions', '04-05-2016 14:31:27', 'GHhFtkGfaWU', 'https://i.ytimg.com/vi/GHhFtkGfaWU/default.jpg', 'https://i.ytimg.com/vi/GHhFtkGfaWU/mqdefault.jpg', 'https://i.ytimg.com/vi/GHhFtkGfaWU/hqdefault.jpg', '', 13769266, '00:09:25', 190, 2, NULL, NULL, 'UCKy3MG7_If9KlVuvw3rPMfw')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(191, 'Funniest Animals Scaring People Reactions of 2018 Weekly Compilation | Funny Pet Videos', 'Funny Pet Videos', '16-10-2016 19:00:01', '8fspq-Ow-A8', 'https://i.ytimg.com/vi/8fspq-Ow-A8/default.jpg', 'https://i.ytimg.com/vi/8fspq-Ow-A8/mqdefault.jpg', 'https://i.ytimg.com/vi/8fspq-Ow-A8/hqdefault.jpg', 'https://i.ytimg.com/vi/8fspq-Ow-A8/maxresdefault.jpg', 11074036, '00:10:04', 191, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(192, 'Funniest Pets of the Week Compilation September 2017 | Funny Pet Videos', 'Funny Pet Videos', '17-09-2017 19:00:00', 'TDTuPvENF_c', 'https://i.ytimg.com/vi/TDTuPvENF_c/default.jpg', 'https://i.ytimg.com/vi/TDTuPvENF_c/mqdefault.jpg', 'https://i.ytimg.com/vi/TDTuPvENF_c/hqdefault.jpg', 'https://i.ytimg.com/vi/TDTuPvENF_c/maxresdefault.jpg', 32237, '00:10:22', 192, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(193, 'Try Not to AWW! at These Cute and Funny Animals | Funny Pet Videos', 'Funny Pet Videos', '15-09-2017 19:00:01', 'PxEQHPwcT0g', 'https://i.ytimg.com/vi/PxEQHPwcT0g/default.jpg', 'https://i.ytimg.com/vi/PxEQHPwcT0g/mqdefault.jpg', 'https://i.ytimg.com/vi/PxEQHPwcT0g/hqdefault.jpg', 'https://i.ytimg.com/vi/PxEQHPwcT0g/maxresdefault.jpg', 26441, '00:10:17', 193, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(194, 'Funny Dogs Compilation 2017 | Best Funny Dog Videos Ever', 'Funny Pet Videos', '05-09-2017 19:00:03', 'hSA9SmvQcE8', 'https://i.ytimg.com/vi/hSA9SmvQcE8/default.jpg', 'https://i.ytimg.com/vi/hSA9SmvQcE8/mqdefault.jpg', 'https://i.ytimg.com/vi/hSA9SmvQcE8/hqdefault.jpg', 'https://i.ytimg.com/vi/hSA9SmvQcE8/maxresdefault.jpg', 274137, '00:10:36', 194, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(195, 'Super FUNNY DOG AND CAT ANIMAL VIDEOS - Watch and DIE FROM LAUGHING', 'Funny Pet Videos', '18-08-2017 19:00:01', 'Xxs6Ic5MzgQ', 'https://i.ytimg.com/vi/Xxs6Ic5MzgQ/default.jpg', 'https://i.ytimg.com/vi/Xxs6Ic5MzgQ/mqdefault.jpg', 'https://i.ytimg.com/vi/Xxs6Ic5MzgQ/hqdefault.jpg', 'https://i.ytimg.com/vi/Xxs6Ic5MzgQ/maxresdefault.jpg', 55059, '00:10:40', 195, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(196, 'Cutest Puppies Playing Around 2017 | Funny Pet Videos', 'Funny Pet Videos', '01-08-2017 19:00:01', 'FReibAoQaRA', 'https://i.ytimg.com/vi/FReibAoQaRA/default.jpg', 'https://i.ytimg.com/vi/FReibAoQaRA/mqdefault.jpg', 'https://i.ytimg.com/vi/FReibAoQaRA/hqdefault.jpg', 'https://i.ytimg.com/vi/FReibAoQaRA/maxresdefault.jpg', 395422, '00:10:10', 196, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(197, 'Funniest Pet & Animal Clips, Bloopers & Moments Caught On Tape Weekly Compilation | Funny Pet Videos', 'Funny Pet Videos', '11-12-2016 20:00:00', '5OSSj6SWDqc', 'https://i.ytimg.com/vi/5OSSj6SWDqc/default.jpg', 'https://i.ytimg.com/vi/5OSSj6SWDqc/mqdefault.jpg', 'https://i.ytimg.com/vi/5OSSj6SWDqc/hqdefault.jpg', 'https://i.ytimg.com/vi/5OSSj6SWDqc/maxresdefault.jpg', 1695304, '00:10:35', 197, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(198, 'Funniest Bird Videos Weekly Compilation 2017 | Funny Pet Videos', 'Funny Pet Videos', '16-05-2017 19:00:01', 'NXilzoA2Eoc', 'https://i.ytimg.com/vi/NXilzoA2Eoc/default.jpg', 'https://i.ytimg.com/vi/NXilzoA2Eoc/mqdefault.jpg', 'https://i.ytimg.com/vi/NXilzoA2Eoc/hqdefault.jpg', 'https://i.ytimg.com/vi/NXilzoA2Eoc/maxresdefault.jpg', 787000, '00:10:47', 198, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(199, 'Best Funny Husky Puppies Video Compilation 2016 (Part 1)', 'Vines Motion', '19-11-2016 05:11:19', 'LodABLGrqjI', 'https://i.ytimg.com/vi/LodABLGrqjI/default.jpg', 'https://i.ytimg.com/vi/LodABLGrqjI/mqdefault.jpg', 'https://i.ytimg.com/vi/LodABLGrqjI/hqdefault.jpg', '', 547979, '00:10:33', 199, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(200, 'TRY NOT TO LAUGH-Funny and Cute Puppies Fails Compilation 2016 (Part2)', 'Vines Motion', '10-07-2016 05:34:24', 'IC-NZOB2Jjg', 'https://i.ytimg.com/vi/IC-NZOB2Jjg/default.jpg', 'https://i.ytimg.com/vi/IC-NZOB2Jjg/mqdefault.jpg', 'https://i.ytimg.com/vi/IC-NZOB2Jjg/hqdefault.jpg', '', 2699657, '00:11:33', 200, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(201, 'Best Trained & Disciplined Dogs Compilation 2016', 'Vines Motion', '29-12-2016 18:15:17', 'ylNgT9ZQqj8', 'https://i.ytimg.com/vi/ylNgT9ZQqj8/default.jpg', 'https://i.ytimg.com/vi/ylNgT9ZQqj8/mqdefault.jpg', 'https://i.ytimg.com/vi/ylNgT9ZQqj8/hqdefault.jpg', 'https://i.ytimg.com/vi/ylNgT9ZQqj8/maxresdefault.jpg', 3809467, '00:10:26', 201, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(202, 'Best Funny and Cute Puppy Videos Compilation 2017 -Cute Overload', 'Vines Motion', '17-05-2017 15:58:09', 'JzpOmdENVec', 'https://i.ytimg.com/vi/JzpOmdENVec/default.jpg', 'https://i.ytimg.com/vi/JzpOmdENVec/mqdefault.jpg', 'https://i.ytimg.com/vi/JzpOmdENVec/hqdefault.jpg', '', 151845, '00:10:53', 202, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(203, 'Dogs Meet Their Owner After Long Time-Dog Will Never Leave You Even You Sick and Poor', 'Vines Motion', '02-04-2017 12:00:04', 'VWuduy3A5nA', 'https://i.ytimg.com/vi/VWuduy3A5nA/default.jpg', 'https://i.ytimg.com/vi/VWuduy3A5nA/mqdefault.jpg', 'https://i.ytimg.com/vi/VWuduy3A5nA/hqdefault.jpg', 'https://i.ytimg.com/vi/VWuduy3A5nA/maxresdefault.jpg', 51883, '00:10:01', 203, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(204, 'Funny Dog Hiding Bath', 'Vines Motion', '23-12-2016 04:50:54', 'dAIJrvivpVM', 'https://i.ytimg.com/vi/dAIJrvivpVM/default.jpg', 'https://i.ytimg.com/vi/dAIJrvivpVM/mqdefault.jpg', 'https://i.ytimg.com/vi/dAIJrvivpVM/hqdefault.jpg', 'https://i.ytimg.com/vi/dAIJrvivpVM/maxresdefault.jpg', 133519, '00:12:20', 204, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(205, 'Funny dog-BEST Funny Guilty Dogs Compilation 2016', 'Vines Motion', '17-09-2016 04:47:26', '0O8w8f8aCog', 'https://i.ytimg.com/vi/0O8w8f8aCog/default.jpg', 'https://i.ytimg.com/vi/0O8w8f8aCog/mqdefault.jpg', 'https://i.ytimg.com/vi/0O8w8f8aCog/hqdefault.jpg', '', 282398, '00:10:55', 205, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			// At 15900, this row has the smallest ViewCount among the seeded items. With 204723114
			// at ItemID 145, the stored counts span more than four orders of magnitude.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(206, 'Funny Bull Dogs Arguing With Their Hooman Compilation [NEW]', 'Vines Motion', '10-09-2017 15:40:45', 'ElR8OJ7EXIs', 'https://i.ytimg.com/vi/ElR8OJ7EXIs/default.jpg', 'https://i.ytimg.com/vi/ElR8OJ7EXIs/mqdefault.jpg', 'https://i.ytimg.com/vi/ElR8OJ7EXIs/hqdefault.jpg', 'https://i.ytimg.com/vi/ElR8OJ7EXIs/maxresdefault.jpg', 15900, '00:10:03', 206, 2, NULL, NULL, 'UCwkmoksfgXW6dB9DjNXpq9g')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(207, 'Laziest Pets | Cute and Funny Animals Compilation of 2017 | Funny Pet Videos', 'Funny Pet Videos', '24-06-2017 19:00:04', 'dPVgWjuEu8c', 'https://i.ytimg.com/vi/dPVgWjuEu8c/default.jpg', 'https://i.ytimg.com/vi/dPVgWjuEu8c/mqdefault.jpg', 'https://i.ytimg.com/vi/dPVgWjuEu8c/hqdefault.jpg', 'https://i.ytimg.com/vi/dPVgWjuEu8c/maxresdefault.jpg', 512518, '00:10:02', 207, 2, NULL, NULL, 'UCYK1TyKyMxyDQU8c6zF8ltg')");
			// The title's apostrophe is doubled, as SQL's escape inside single quotes, so the
			// stored title contains one apostrophe.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(208, 'Sammie''s First Bath! 8 Week Old Golden Retriever Puppy | Trampoline Ball Pit', 'Life of Sammie', '29-10-2016 14:31:04', 'cfu_hJTQKtU', 'https://i.ytimg.com/vi/cfu_hJTQKtU/default.jpg', 'https://i.ytimg.com/vi/cfu_hJTQKtU/mqdefault.jpg', 'https://i.ytimg.com/vi/cfu_hJTQKtU/hqdefault.jpg', 'https://i.ytimg.com/vi/cfu_hJTQKtU/maxresdefault.jpg', 87471924, '00:03:47', 208, 2, NULL, NULL, 'UC-1haYCExpH9FA5oYMjzpfw')");
			// The doubled apostrophe in the title is again the SQL escape for a single apostrophe
			// inside the literal.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(209, 'Dog''s Epic Shopping Cart Voyage: Funny Dogs Maymo & Penny', 'Maymo', '08-12-2016 17:22:47', 'c2OTHeCKsBE', 'https://i.ytimg.com/vi/c2OTHeCKsBE/default.jpg', 'https://i.ytimg.com/vi/c2OTHeCKsBE/mqdefault.jpg', 'https://i.ytimg.com/vi/c2OTHeCKsBE/hqdefault.jpg', 'https://i.ytimg.com/vi/c2OTHeCKsBE/maxresdefault.jpg', 63292913, '00:02:00', 209, 2, NULL, NULL, 'UCC7tqA6lA2QRw4BdrAEKFxg')");
			// The title is escaped the same way, with the apostrophe doubled so the literal does
			// not end early.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(210, 'Real Bird''s Reaction to Digibirds, Part 2', 'Scranton Travelers', '03-02-2015 00:20:34', 'PwylW_sUfQY', 'https://i.ytimg.com/vi/PwylW_sUfQY/default.jpg', 'https://i.ytimg.com/vi/PwylW_sUfQY/mqdefault.jpg', 'https://i.ytimg.com/vi/PwylW_sUfQY/hqdefault.jpg', 'https://i.ytimg.com/vi/PwylW_sUfQY/maxresdefault.jpg', 26845358, '00:01:13', 210, 2, NULL, NULL, 'UCocAiQFhnbR7YWwSUeNI0Tg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(211, 'Funny Parrots Annoying Cats Compilation || NEW HD', 'parrotclips', '29-09-2015 20:21:33', 'xaibRAJ-Hjo', 'https://i.ytimg.com/vi/xaibRAJ-Hjo/default.jpg', 'https://i.ytimg.com/vi/xaibRAJ-Hjo/mqdefault.jpg', 'https://i.ytimg.com/vi/xaibRAJ-Hjo/hqdefault.jpg', '', 12699419, '00:03:50', 211, 2, NULL, NULL, 'UCZSUvJTxnp7ay48TUJAf4RQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(212, 'Cats and Dogs Playing The Shell Game - Cats & Dogs Trick', 'Funny Animals', '18-07-2017 14:02:32', 'SU2SGyx9dHw', 'https://i.ytimg.com/vi/SU2SGyx9dHw/default.jpg', 'https://i.ytimg.com/vi/SU2SGyx9dHw/mqdefault.jpg', 'https://i.ytimg.com/vi/SU2SGyx9dHw/hqdefault.jpg', '', 7401617, '00:04:53', 212, 2, NULL, NULL, 'UCq5hgY37WAryZCwmehDyCaQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(213, 'Funny Cat VS Baby in the world Compilation #2 - Mkls', 'Cat Clip Corner', '18-06-2016 14:49:18', 'mS4danZvN_8', 'https://i.ytimg.com/vi/mS4danZvN_8/default.jpg', 'https://i.ytimg.com/vi/mS4danZvN_8/mqdefault.jpg', 'https://i.ytimg.com/vi/mS4danZvN_8/hqdefault.jpg', '', 13415378, '00:04:01', 213, 2, NULL, NULL, 'UC9jnfyUnA4eDx5tis6AZQsw')");
			// AlbumID changes to 3 from this row through ItemID 222, nine rows in all.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(214, 'Kids and wild animals At The Zoo: types of animals Compilation', 'Kittens Guide', '13-11-2015 04:46:43', 'Be4uEmjQ5kw', 'https://i.ytimg.com/vi/Be4uEmjQ5kw/default.jpg', 'https://i.ytimg.com/vi/Be4uEmjQ5kw/mqdefault.jpg', 'https://i.ytimg.com/vi/Be4uEmjQ5kw/hqdefault.jpg', '', 22650620, '00:11:17', 214, 3, NULL, NULL, 'UC9cwhxbls0xH7MHr_HohU5w')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(215, 'Try Not To Laugh or Grin Watching Funny Kids vs Animals Vines Compilation - Funny Kids Fails Videos', 'Life Awesome', '18-07-2017 16:04:50', 'CnYszBcBjRk', 'https://i.ytimg.com/vi/CnYszBcBjRk/default.jpg', 'https://i.ytimg.com/vi/CnYszBcBjRk/mqdefault.jpg', 'https://i.ytimg.com/vi/CnYszBcBjRk/hqdefault.jpg', 'https://i.ytimg.com/vi/CnYszBcBjRk/maxresdefault.jpg', 4579200, '00:10:22', 215, 3, NULL, NULL, 'UCc2wpI97rT7TZGkhnylYgDA')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(216, 'Kids At The Zoo: Compilation', 'Waggle TV', '25-02-2014 18:22:56', 'iVIjckwltkk', 'https://i.ytimg.com/vi/iVIjckwltkk/default.jpg', 'https://i.ytimg.com/vi/iVIjckwltkk/mqdefault.jpg', 'https://i.ytimg.com/vi/iVIjckwltkk/hqdefault.jpg', 'https://i.ytimg.com/vi/iVIjckwltkk/maxresdefault.jpg', 35832161, '00:05:43', 216, 3, NULL, NULL, 'UChl6CG-V7LgqhfwkvbHH67Q')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(217, 'Kids having fun at Zoos : new funny animals compilation 2015 !', 'Break Time', '04-09-2015 01:16:09', 'fREIEkHKmNM', 'https://i.ytimg.com/vi/fREIEkHKmNM/default.jpg', 'https://i.ytimg.com/vi/fREIEkHKmNM/mqdefault.jpg', 'https://i.ytimg.com/vi/fREIEkHKmNM/hqdefault.jpg', 'https://i.ytimg.com/vi/fREIEkHKmNM/maxresdefault.jpg', 3615077, '00:10:00', 217, 3, NULL, NULL, 'UCqUgtyscmKpvEBDgEIhXgKg')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(218, 'Animals Can Be Funny : Kids at the Zoo Wild animals compilation', 'lion love!!', '11-12-2016 06:10:42', 'O_CrPImlUNw', 'https://i.ytimg.com/vi/O_CrPImlUNw/default.jpg', 'https://i.ytimg.com/vi/O_CrPImlUNw/mqdefault.jpg', 'https://i.ytimg.com/vi/O_CrPImlUNw/hqdefault.jpg', 'https://i.ytimg.com/vi/O_CrPImlUNw/maxresdefault.jpg', 7644147, '00:10:32', 218, 3, NULL, NULL, 'UC97VGS2Nvkh5G3rTObp9LfQ')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(219, 'Funniest Kids at the Zoo Reactions, Bloopers & Moments Compilation of 2016 | Kyoot Animals', 'Waggle TV', '07-10-2016 19:00:02', 'tIYRm2Esbg4', 'https://i.ytimg.com/vi/tIYRm2Esbg4/default.jpg', 'https://i.ytimg.com/vi/tIYRm2Esbg4/mqdefault.jpg', 'https://i.ytimg.com/vi/tIYRm2Esbg4/hqdefault.jpg', 'https://i.ytimg.com/vi/tIYRm2Esbg4/maxresdefault.jpg', 225120, '00:10:22', 219, 3, NULL, NULL, 'UChl6CG-V7LgqhfwkvbHH67Q')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(220, 'Best Funny Animal Compilation 2016 #18', 'Zoo Russia', '04-03-2016 08:42:23', 'bW33Rd_hEEY', 'https://i.ytimg.com/vi/bW33Rd_hEEY/default.jpg', 'https://i.ytimg.com/vi/bW33Rd_hEEY/mqdefault.jpg', 'https://i.ytimg.com/vi/bW33Rd_hEEY/hqdefault.jpg', 'https://i.ytimg.com/vi/bW33Rd_hEEY/maxresdefault.jpg', 4349187, '00:04:50', 220, 3, NULL, NULL, 'UCwpj66_T_lTCVpRZRxaJm4w')");
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(221, 'Animals in Mirrors Hilarious Reactions', 'STORYTRENDER by Caters TV', '01-06-2015 08:17:27', 'GaMylwohL14', 'https://i.ytimg.com/vi/GaMylwohL14/default.jpg', 'https://i.ytimg.com/vi/GaMylwohL14/mqdefault.jpg', 'https://i.ytimg.com/vi/GaMylwohL14/hqdefault.jpg', 'https://i.ytimg.com/vi/GaMylwohL14/maxresdefault.jpg', 68949207, '00:02:32', 221, 3, NULL, NULL, 'UCwF1euMcnj1jwHWzMIYBhpg')");
			// The channel title contains a comma. Because it sits inside single quotes, SQLite
			// does not treat it as a separator between values, so the count stays at 16 values for
			// 16 columns.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(222, 'Zoo Animals vs Kids! | Video Digest', 'Video Digest, The Ultimate Compilations', '04-03-2017 06:22:56', 'LV_wdXuhxO8', 'https://i.ytimg.com/vi/LV_wdXuhxO8/default.jpg', 'https://i.ytimg.com/vi/LV_wdXuhxO8/mqdefault.jpg', 'https://i.ytimg.com/vi/LV_wdXuhxO8/hqdefault.jpg', 'https://i.ytimg.com/vi/LV_wdXuhxO8/maxresdefault.jpg', 4895531, '00:05:30', 222, 3, NULL, NULL, 'UCYJkz44KRzuO8pxspJ9uocw')");
			// ItemID 223 is the highest in the table and belongs to album 1 again, after the album
			// 3 rows. Its ID matches LastItemID in InsertUpdateInfo. Adding a row with ItemID 224
			// would also mean raising that stored value.
			db.ExecSQL ("INSERT INTO [AppYoutubeItems] ([ItemID], [ItemTitle], [ChannelTitle], [PublishedAt], [VideoID], [DefaultThumbnail], [MediumThumbnail], [HighThumbnail], [MaxResThumbnail], [ViewCount], [Duration], [AppItemOrderID], [AlbumID], [SubTitle], [Tags], [ChannelID])" +
				" VALUES 	(223, 'TRY NOT TO LAUGH CHALLENGE - Epic KIDS FAILS Compilation | Funny Vines March 2018', 'Funny Vines', '30-03-2018 19:00:03', 'umNJ-733a24', 'https://i.ytimg.com/vi/umNJ-733a24/default.jpg', 'https://i.ytimg.com/vi/umNJ-733a24/mqdefault.jpg', 'https://i.ytimg.com/vi/umNJ-733a24/hqdefault.jpg', 'https://i.ytimg.com/vi/umNJ-733a24/maxresdefault.jpg', 115102, '00:10:56', 223, 1, NULL, NULL, 'UCd07rKJ7Q0pg5ths7Pz8k8Q')");
		}

		/// <summary>
		/// Inserts the single updateinfo row. Its LastGenreID, LastAlbumID and LastItemID values of
		/// 1, 3 and 223 equal the highest IDs inserted by InsertGenres, InsertAlbums and
		/// InsertYoutubeItems. Keeping those three numbers in step with the seeded rows is the rule
		/// to preserve when editing any of those methods. The other columns hold settings text and
		/// numbers that this class only stores and never reads.
		/// </summary>
		public void InsertUpdateInfo(SQLiteDatabase db)
		{
			// The statement lists 17 columns and supplies 17 values, the first as quoted text and
			// the ID counters as integers. The last two columns get empty text rather than NULL.
			// The numeric values after the ID counters, and the interval value near the end, are
			// stored exactly as written.
			db.ExecSQL ("INSERT INTO [updateinfo] ([LatestVer], [LastGenreID], [LastAlbumID], [LastItemID], [OnlyAdmobInterstatial], [IntermediateAds], [ClosingAds], [GenreDeletionDate], [AlbumDeletionDate], [ItemDeletionDate], [YoutubeAPIKey], [APIURL], [ChannelURL], [UpdateURL], [AdTimeInterval], [AppSharingText], [DeletedApps])" +
				" VALUES 	('1.3.1', 1, 3, 223, 0, 1, 4, '01-01-1970 00:00:00', '01-01-1970 00:00:00', '01-01-1970 00:00:00', 'YOUR_YOUTUBE_API_KEY', '', 'https://www.youtube.com/channel/', 'http://lanvelix.in/GetUpdates.svc', 20, '','')");		
		}

		/// <summary>
		/// Inserts the single appinfo row. It lists ten columns and supplies ten values, and all
		/// the numeric fields are stored as written without being checked against other tables.
		/// </summary>
		public void InsertAppInfo(SQLiteDatabase db)
		{
			// The column list contains two spaces before the last column name. SQL ignores
			// whitespace between list items, so the ten names still match the ten values in order.
			// The last value is a date-time string in the same day-first text format as the video
			// rows.
			db.ExecSQL ("INSERT INTO [appinfo] ([AppID], [AppName], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppType], [TextLanguage], [TextMultipleLanguages], [TTS],  [LastUpdateDate])" +
				" VALUES 	(7, 'Funny Videos', 11, 27, 28, 3, 1, 0, 0, '21-04-2018 14:57:07')");		
		}

		public void InsertAudioStories(SQLiteDatabase db)
		{
		}

		public void InsertTextItems(SQLiteDatabase db)
		{
		}

		/// <summary>
		/// Inserts 11 MenuItems rows. The rows are not inserted in OrderID order. MenuID 11 goes in
		/// first but has OrderID 8, so any display order has to come from sorting on OrderID rather
		/// than from row order. Sorted by OrderID, the sequence is 101, 1000, 301, 302, 303, 11,
		/// 12, 9997, 9998, 9999, 10000. In that sequence GroupID never decreases: 1, 1, 2, 3, 3, 4,
		/// 4, 9999, 9999, 9999, 10000. Sorting by GroupID then OrderID therefore gives the same
		/// result, and new rows should keep that true.
		/// </summary>
		public void InsertMenuItems(SQLiteDatabase db)
		{
			// MenuID 11 sits in group 4 with OrderID 8. The second text column holds a Devanagari
			// title. ExecSQL passes the string through as Unicode and SQLite stores it as text
			// without change. The IconName value and the final MenuType number are stored as
			// written.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(11, 4, 8, 'Full Screen Mode', 'पूरी स्क्रीन पर देखें', 'ic_action_crop_16_9', 1)");
			// MenuID 12 follows MenuID 11 in group 4 with OrderID 9, so these two sort next to
			// each other.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(12, 4, 9, 'Cropped Screen Mode', 'आधी स्क्रीन पर देखें', 'ic_action_filter_none', 1)");
			
			// MenuID 101, with OrderID 1, is the lowest OrderID and sorts first. It shares group 1
			// with MenuID 1000 (OrderID 3). Its final MenuType value is 0, like MenuID 1000 and
			// unlike the other rows.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(101, 1, 1, 'Categories', 'सॅंग्रह', 'books', 0)");
			// The IconName here is empty text rather than NULL. The same holds for MenuIDs 303 and
			// 1000. Code that picks an icon by name receives an empty string for these rows.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(301, 2, 4, 'Latest Videos', 'फिल्में', '', 1)");
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(302, 3, 6, 'Recently Visited', 'हाल ही में देखे गये', 'clock', 1)");
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(303, 3, 7, 'Most Popular', 'सबसे लोकप्रिय', '', 1)");
			// MenuID 1000 has OrderID 3. That places it after MenuID 101 and before MenuID 301,
			// even though it is inserted after both of them.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(1000, 1, 3, 'All Videos', 'सारी फिल्में', '', 0)");
			
			// The last three groups use large ID values (9997 to 10000) that repeat across MenuID,
			// GroupID and OrderID. That keeps these entries after every lower OrderID, so rows
			// added with OrderIDs below 9997 still sort ahead of them.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(9997, 9999, 9997, 'Share Us', 'ऐप को शेयर कीजिए', 'ic_action_share', 1)");
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(9998, 9999, 9998, 'Rate Us', 'ऐप की रेटिंग दीजिए', 'rating', 1)");
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(9999, 9999, 9999, 'Settings', 'विकल्प', 'settings', 1)");
			// MenuID 10000 is alone in GroupID 10000 and has the highest OrderID, so it sorts last
			// by either column.
			db.ExecSQL ("INSERT INTO [MenuItems] ([MenuID], [GroupID], [OrderID], [MenuTitle], [MenuTitleHindi], [IconName], [MenuType])" +
				" VALUES 	(10000, 10000, 10000, 'Exit', 'बाहर जाएं', 'exit', 1)");
		}

		/// <summary>
		/// Inserts seven Apps rows with AppIDs 1, 4, 5, 16, 2, 3 and 8, in that order of insertion.
		/// As with the menu rows, insertion order carries no meaning, and readers must sort on a
		/// column if they need an order. Every row's LanguageID is 10 or 31, the two IDs that
		/// InsertLanguages inserts.
		/// </summary>
		public void InsertApps(SQLiteDatabase db)
		{
			// The seven columns match the seven values in order. The category IDs are stored as
			// written, and the last value is a thumbnail URL stored as plain text.
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(1, 'Hindi Kahaniyan', 'com.theindianstoryteller.TIST', 10, 25, 26, 'http://lanvelix.in/images/apps/thumbnails/ABThumb_mic.gif')");
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(4, 'Chanakya Niti', 'com.mibevo.cniti', 10, 18, 29, 'http://lanvelix.in/images/apps/thumbnails/cniti_moreapps.gif')");
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(5, 'Shiv Kumar Batalvi', 'com.mibevo.skbh', 10, 24, 29, 'http://lanvelix.in/images/apps/thumbnails/skbh_moreapps.gif')");
			// The app name here is in Gurmukhi script. Like the Devanagari menu titles, it goes
			// through ExecSQL as a Unicode string literal unchanged. Its LanguageID is 31, which
			// matches the second AppLanguages row.
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(16, 'ਸ਼ਿਵ ਕੁਮਾਰ ਬਟਾਲਵੀ', 'com.mibevo.skbp', 31, 18, 29, 'http://lanvelix.in/images/apps/thumbnails/SKBP_moreApps.gif')");
			// AppID 2 is inserted after AppID 16. IDs are given explicitly rather than generated,
			// so the order of these statements does not affect which ID each row gets.
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(2, 'Shri Ramcharitmanas', 'com.mibevo.srcm', 10, 2, 18, 'http://lanvelix.in/images/apps/thumbnails/AppSRCM1.gif')");
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(3, 'Dohe', 'com.mibevo.dohe', 10, 2, 18, 'http://lanvelix.in/images/apps/thumbnails/Dohe_more_apps1.gif')");
			// This row also uses LanguageID 31, so two of the seven app rows refer to language 31
			// and the other five to language 10.
			db.ExecSQL ("INSERT INTO [Apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL])" +
				" VALUES 	(8, 'Old Punjabi Movies', 'com.mibevo.oldpunjabifilmaan', 31, 23, 1, 'http://lanvelix.in/images/apps/thumbnails/opf.gif')");
		}

		public void InsertMenuApps(SQLiteDatabase db)
		{
						
		}
		
		/// <summary>
		/// Inserts two AppLanguages rows, IDs 10 and 31. These are the only LanguageID values used
		/// by the rows from InsertApps. Removing either row here leaves some app rows with a
		/// LanguageID that has no language entry.
		/// </summary>
		public void InsertLanguages(SQLiteDatabase db)
		{
			// LanguageID 10 pairs an English language name with the same name written in
			// Devanagari, stored as Unicode text.
			db.ExecSQL ("INSERT INTO [AppLanguages] ([LanguageID], [Language], [LanguageText])" +
				" VALUES 	(10, 'Hindi', 'हिन्दी')");
			// LanguageID 31 pairs its English name with a Gurmukhi version, stored the same way.
			db.ExecSQL ("INSERT INTO [AppLanguages] ([LanguageID], [Language], [LanguageText])" +
				" VALUES 	(31, 'Punjabi', 'ਪੰਜਾਬੀ')");
		}									
	}
}
