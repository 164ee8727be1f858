/*
 * Fills the Countries table with a fixed list of 249 rows: a '--Select--' row at ID 0, then
 * country and territory names at IDs 1 through 248. InsertCountries takes a database handle that
 * is already open and runs one ExecSQL per row, in ascending ID order, with ID and CountryID
 * always set to the same literal. It creates no table, starts no transaction and does not check
 * for rows already present. The table must therefore exist beforehand, and the caller decides
 * whether the whole batch runs atomically. The method belongs to the partial DBHelper class
 * derived from SQLiteOpenHelper but reads none of its fields, so its only input is the db
 * argument.
 */
using Android.Content;
using Android.Database.Sqlite;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Graphics;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper : SQLiteOpenHelper
    {
        /// <summary>
        /// The connection comes in as a parameter and is neither opened nor closed here, so the
        /// caller owns its lifetime. A null db throws NullReferenceException on the first ExecSQL,
        /// before any row is written. If a statement fails, ExecSQL throws SQLException, which is
        /// not caught here. Rows inserted before the failure stay unless a transaction opened by
        /// the caller is rolled back. Running the method twice on the same table either adds a
        /// second copy of every row or fails on the first statement, depending on the constraints
        /// the table carries.
        /// </summary>
        private void InsertCountries(SQLiteDatabase db)
        {
            // Row 0 holds prompt text instead of a country, so a lookup of ID 0 returns
            // '--Select--' and ordering by ID puts it first. In SQL, two hyphens normally start a
            // comment. Here they sit inside a single-quoted string literal, so SQLite stores them
            // as ordinary characters and the rest of the statement is still parsed.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (0, 0, '--Select--')");
            // From here on each ID equals its CountryID, and both rise by one per line:
            // Afghanistan 1, Albania 2, Algeria 3. The numbers are literals, not generated values,
            // so each run pairs the same ID with the same name. A name added in the middle of the
            // list means renumbering every later row to keep the sequence gap-free. The
            // alternative is giving the new name the next free number after the last row, out of
            // alphabetical order.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (1, 1, 'Afghanistan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (2, 2, 'Albania')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (3, 3, 'Algeria')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (4, 4, 'American Samoa')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (5, 5, 'Andorra')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (6, 6, 'Angola')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (7, 7, 'Anguilla')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (8, 8, 'Antarctica')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (9, 9, 'Antigua and Barbuda')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (10, 10, 'Argentina')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (11, 11, 'Armenia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (12, 12, 'Aruba')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (13, 13, 'Australia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (14, 14, 'Austria')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (15, 15, 'Azerbaijan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (16, 16, 'Bahamas')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (17, 17, 'Bahrain')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (18, 18, 'Bangladesh')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (19, 19, 'Barbados')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (20, 20, 'Belarus')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (21, 21, 'Belgium')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (22, 22, 'Belize')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (23, 23, 'Benin')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (24, 24, 'Bermuda')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (25, 25, 'Bhutan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (26, 26, 'Bolivia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (27, 27, 'Bosnia and Herzegovina')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (28, 28, 'Botswana')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (29, 29, 'Bouvet Island')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (30, 30, 'Brazil')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (31, 31, 'British Virgin Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (32, 32, 'Brunei')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (33, 33, 'Bulgaria')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (34, 34, 'Burkina Faso')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (35, 35, 'Burundi')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (36, 36, 'Cambodia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (37, 37, 'Cameroon')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (38, 38, 'Canada')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (39, 39, 'Cape Verde')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (40, 40, 'Cayman Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (41, 41, 'Central African Republic')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (42, 42, 'Chad')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (43, 43, 'Chile')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (44, 44, 'China')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (45, 45, 'Christmas Island')");
            // The square brackets are inside the quoted literal, so they become part of the stored
            // name. SQLite reads [..] as identifier quoting only outside string literals, as with
            // the [ID] and [CountryName] column names earlier in this same statement. An equality
            // lookup for the name must include the brackets, e.g. 'Cocos [Keeling] Islands', to
            // match this row.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (46, 46, 'Cocos [Keeling] Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (47, 47, 'Colombia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (48, 48, 'Comoros')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (49, 49, 'Congo')");
            // 'Congo' at 49 comes before 'Congo DR' at 50 because a string that is a prefix of
            // another sorts first. The same rule places Niger 159 before Nigeria 160, and Panama
            // 170 before Panama Canal Zone 171. Any name added later should follow this rule if
            // the ID order is to stay alphabetical.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (50, 50, 'Congo DR')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (51, 51, 'Cook Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (52, 52, 'Costa Rica')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (53, 53, 'Croatia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (54, 54, 'Cuba')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (55, 55, 'Cyprus')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (56, 56, 'Czech Republic')");
            // This row sits at 57, after 'Czech Republic' at 56, not among the other 'C' names.
            // The order follows character codes, and ô (U+00F4) ranks above every ASCII letter, z
            // included. The mark between d and Ivoire is the typographic right single quote
            // U+2019, not the ASCII apostrophe, so it does not end the SQL string literal. An
            // ASCII apostrophe in its place would have to be written twice, as '', or the
            // statement would fail to parse and ExecSQL would throw.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (57, 57, 'Côte d’Ivoire')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (58, 58, 'Denmark')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (59, 59, 'Djibouti')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (60, 60, 'Dominica')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (61, 61, 'Dominican Republic')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (62, 62, 'Dronning Maud Land')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (63, 63, 'East Germany')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (64, 64, 'Ecuador')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (65, 65, 'Egypt')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (66, 66, 'El Salvador')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (67, 67, 'Equatorial Guinea')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (68, 68, 'Eritrea')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (69, 69, 'Estonia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (70, 70, 'Ethiopia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (71, 71, 'Falkland Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (72, 72, 'Faroe Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (73, 73, 'Fiji')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (74, 74, 'Finland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (75, 75, 'France')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (76, 76, 'French Guiana')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (77, 77, 'French Polynesia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (78, 78, 'Gabon')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (79, 79, 'Gambia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (80, 80, 'Georgia')");
            // Names are ordered by their whole text, not by a key word. 'Hong Kong SAR China'
            // therefore files under H at 96, far from China at 44, and 'Macau SAR China' files
            // under M at 126. Nothing in these rows links such entries to one another.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (81, 81, 'Germany')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (82, 82, 'Ghana')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (83, 83, 'Gibraltar')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (84, 84, 'Greece')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (85, 85, 'Greenland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (86, 86, 'Grenada')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (87, 87, 'Guadeloupe')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (88, 88, 'Guam')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (89, 89, 'Guatemala')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (90, 90, 'Guernsey')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (91, 91, 'Guinea')");
            // The hyphen is plain text inside the literal. Guinea 91 precedes Guinea-Bissau 92 by
            // the prefix rule, and Guinea-Bissau precedes Guyana 93 because the comparison is
            // settled at the third character, where 'i' ranks below 'y'.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (92, 92, 'Guinea-Bissau')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (93, 93, 'Guyana')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (94, 94, 'Haiti')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (95, 95, 'Honduras')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (96, 96, 'Hong Kong SAR China')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (97, 97, 'Hungary')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (98, 98, 'Iceland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (99, 99, 'India')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (100, 100, 'Indonesia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (101, 101, 'Iran')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (102, 102, 'Iraq')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (103, 103, 'Ireland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (104, 104, 'Isle of Man')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (105, 105, 'Israel')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (106, 106, 'Italy')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (107, 107, 'Jamaica')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (108, 108, 'Japan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (109, 109, 'Jersey')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (110, 110, 'Johnston Island')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (111, 111, 'Jordan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (112, 112, 'Kazakhstan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (113, 113, 'Kenya')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (114, 114, 'Kiribati')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (115, 115, 'Kuwait')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (116, 116, 'Kyrgyzstan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (117, 117, 'Laos')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (118, 118, 'Latvia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (119, 119, 'Lebanon')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (120, 120, 'Lesotho')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (121, 121, 'Liberia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (122, 122, 'Libya')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (123, 123, 'Liechtenstein')");
            // 'Metropolitan France' has its own ID, separate from France at 75. The two rows share
            // no column value besides the table they sit in, so any code comparing IDs or
            // CountryIDs treats them as unrelated entries.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (124, 124, 'Lithuania')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (125, 125, 'Luxembourg')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (126, 126, 'Macau SAR China')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (127, 127, 'Macedonia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (128, 128, 'Madagascar')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (129, 129, 'Malawi')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (130, 130, 'Malaysia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (131, 131, 'Maldives')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (132, 132, 'Mali')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (133, 133, 'Malta')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (134, 134, 'Marshall Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (135, 135, 'Martinique')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (136, 136, 'Mauritania')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (137, 137, 'Mauritius')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (138, 138, 'Mayotte')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (139, 139, 'Metropolitan France')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (140, 140, 'Mexico')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (141, 141, 'Micronesia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (142, 142, 'Midway Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (143, 143, 'Moldova')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (144, 144, 'Monaco')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (145, 145, 'Mongolia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (146, 146, 'Montenegro')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (147, 147, 'Montserrat')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (148, 148, 'Morocco')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (149, 149, 'Mozambique')");
            // Same bracket rule as the Cocos row: '[Burma]' is part of the stored name. An exact
            // match on 'Myanmar' alone does not find this row; only a prefix or LIKE query would.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (150, 150, 'Myanmar [Burma]')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (151, 151, 'Namibia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (152, 152, 'Nauru')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (153, 153, 'Nepal')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (154, 154, 'Netherlands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (155, 155, 'Neutral Zone')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (156, 156, 'New Caledonia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (157, 157, 'New Zealand')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (158, 158, 'Nicaragua')");
            // Filed under P by its full text, so this row lands at 174 between Paraguay 173 and
            // Peru 175, while plain 'Yemen' sits at 246. The two rows are independent, with
            // different IDs.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (159, 159, 'Niger')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (160, 160, 'Nigeria')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (161, 161, 'Niue')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (162, 162, 'Norfolk Island')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (163, 163, 'North Korea')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (164, 164, 'North Vietnam')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (165, 165, 'Norway')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (166, 166, 'Oman')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (167, 167, 'Pakistan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (168, 168, 'Palau')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (169, 169, 'Palestinian Territories')");
            // Réunion follows Rwanda 184 for the same reason as the 'Côte' row: é (U+00E9) ranks
            // above the ASCII 'w'. The comparison is decided at the second character, so Réunion
            // lands just before the 'Saint' names starting at 186.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (170, 170, 'Panama')");
            // The accented é is passed through as ordinary Unicode text in the C# string. Only an
            // ASCII single quote would need escaping inside the literal. Among the 'Saint' rows
            // the order is settled at the first letter after 'Saint ', so B 186 precedes H 187, K
            // 188 and the rest.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (171, 171, 'Panama Canal Zone')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (172, 172, 'Papua New Guinea')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (173, 173, 'Paraguay')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (174, 174, 'Peoples Democratic Republic of Yemen')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (175, 175, 'Peru')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (176, 176, 'Philippines')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (177, 177, 'Pitcairn Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (178, 178, 'Poland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (179, 179, 'Portugal')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (180, 180, 'Puerto Rico')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (181, 181, 'Qatar')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (182, 182, 'Romania')");
            // 'Serbia and Montenegro' follows 'Serbia' at 197 by the prefix rule, and 'Montenegro'
            // has its own row at 146. These are three separate entries, so a record holding one of
            // these IDs says nothing about the other two.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (183, 183, 'Russia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (184, 184, 'Rwanda')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (185, 185, 'Réunion')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (186, 186, 'Saint Barthélemy')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (187, 187, 'Saint Helena')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (188, 188, 'Saint Kitts and Nevis')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (189, 189, 'Saint Lucia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (190, 190, 'Saint Martin')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (191, 191, 'Saint Pierre and Miquelon')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (192, 192, 'Saint Vincent and the Grenadines')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (193, 193, 'Samoa')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (194, 194, 'San Marino')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (195, 195, 'Saudi Arabia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (196, 196, 'Senegal')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (197, 197, 'Serbia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (198, 198, 'Serbia and Montenegro')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (199, 199, 'Seychelles')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (200, 200, 'Sierra Leone')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (201, 201, 'Singapore')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (202, 202, 'Slovakia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (203, 203, 'Slovenia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (204, 204, 'Solomon Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (205, 205, 'Somalia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (206, 206, 'South Africa')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (207, 207, 'South Korea')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (208, 208, 'Spain')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (209, 209, 'Sri Lanka')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (210, 210, 'Sudan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (211, 211, 'Suriname')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (212, 212, 'Svalbard and Jan Mayen')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (213, 213, 'Swaziland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (214, 214, 'Sweden')");
            // 'U.S. Virgin Islands' comes before Uganda 231 because the comparison is decided at
            // the second character. The period ranks below every lowercase letter, 'g' included.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (215, 215, 'Switzerland')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (216, 216, 'Syria')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (217, 217, 'Taiwan')");
            // 'Union ...' precedes 'United ...' because the first difference is at the fifth
            // character, where 'o' ranks below 't'. That puts this row at 233, ahead of United
            // Arab Emirates 234, United Kingdom 235 and United States 236.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (218, 218, 'Tajikistan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (219, 219, 'Tanzania')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (220, 220, 'Thailand')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (221, 221, 'Timor-Leste')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (222, 222, 'Togo')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (223, 223, 'Tokelau')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (224, 224, 'Tonga')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (225, 225, 'Trinidad and Tobago')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (226, 226, 'Tunisia')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (227, 227, 'Turkey')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (228, 228, 'Turkmenistan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (229, 229, 'Tuvalu')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (230, 230, 'U.S. Virgin Islands')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (231, 231, 'Uganda')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (232, 232, 'Ukraine')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (233, 233, 'Union of Soviet Socialist Republics')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (234, 234, 'United Arab Emirates')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (235, 235, 'United Kingdom')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (236, 236, 'United States')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (237, 237, 'Uruguay')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (238, 238, 'Uzbekistan')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (239, 239, 'Vanuatu')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (240, 240, 'Vatican City')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (241, 241, 'Venezuela')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (242, 242, 'Vietnam')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (243, 243, 'Wake Island')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (244, 244, 'Wallis and Futuna')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (245, 245, 'Western Sahara')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (246, 246, 'Yemen')");
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (247, 247, 'Zambia')");
            // Zimbabwe carries the highest ID, 248. After a complete run the table holds 249 rows
            // numbered 0 through 248 with no gaps, and 249 is the first free number for an entry
            // appended after this line.
            db.ExecSQL("INSERT into Countries ([ID], [CountryID], [CountryName]) VALUES (248, 248, 'Zimbabwe')");
        }
    }
}
