namespace ORG.veltarix.LocalCharConverter
{
	/// <summary>
	/// Maps Unicode to the MARC-8 Latin: ASCII as itself and ANSEL (the default G1 set) as its byte A1..FE; 88/89/8D/8E for NSB, NSE, ZWJ, ZWNJ. Any unlisted input returns 0.
	/// </summary>
	public class Uni2LatinTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 21:21 22:22 23:23 24:24 25:25 26:26 27:27 28:28 29:29 2a:2a 2b:2b 2c:2c 2d:2d 2e:2e 2f:2f 30:30 31:31 " +
				"32:32 33:33 34:34 35:35 36:36 37:37 38:38 39:39 3a:3a 3b:3b 3c:3c 3d:3d 3e:3e 3f:3f 40:40 41:41 42:42 43:43 " +
				"44:44 45:45 46:46 47:47 48:48 49:49 4a:4a 4b:4b 4c:4c 4d:4d 4e:4e 4f:4f 50:50 51:51 52:52 53:53 54:54 55:55 " +
				"56:56 57:57 58:58 59:59 5a:5a 5b:5b 5c:5c 5d:5d 5e:5e 5f:5f 60:60 61:61 62:62 63:63 64:64 65:65 66:66 67:67 " +
				"68:68 69:69 6a:6a 6b:6b 6c:6c 6d:6d 6e:6e 6f:6f 70:70 71:71 72:72 73:73 74:74 75:75 76:76 77:77 78:78 79:79 " +
				"7a:7a 7b:7b 7c:7c 7d:7d 7e:7e 98:88 9c:89 a1:c6 a3:b9 a9:c3 ae:aa b0:c0 b1:ab b7:a8 bf:c5 c6:a5 d8:a2 de:a4 " +
				"df:c7 e6:b5 f0:ba f8:b2 fe:b4 110:a3 111:b3 131:b8 141:a1 142:b1 152:a6 153:b6 1a0:ac 1a1:bc 1af:ad 1b0:bd " +
				"2b9:a7 2ba:b7 2bb:b0 2bc:ae 2be:ae 300:e1 301:e2 302:e3 303:e4 304:e5 306:e6 307:e7 308:e8 309:e0 30a:ea " +
				"30b:ee 30c:e9 310:ef 313:fe 315:ed 31c:f8 323:f2 324:f3 325:f4 326:f7 327:f0 328:f1 32e:f9 332:f6 333:f5 " +
				"360:fa 361:eb 200c:8e 200d:8d 20ac:c8 2113:c1 2117:c2 266d:a9 266f:c4 fe20:eb fe21:ec fe22:fa fe23:fb");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Subscripts set (ESC b). Any unlisted input returns 0.
	/// </summary>
	public class Uni2SubscriptsTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"2080:30 2081:31 2082:32 2083:33 2084:34 2085:35 2086:36 2087:37 2088:38 2089:39 208a:2b 208b:2d 208d:28 " +
				"208e:29");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Superscripts set (ESC p). Any unlisted input returns 0.
	/// </summary>
	public class Uni2SuperscriptsTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"b2:32 b3:33 b9:31 2070:30 2074:34 2075:35 2076:36 2077:37 2078:38 2079:39 207a:2b 207b:2d 207d:28 207e:29");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Extended Arabic set (ESC ( 4), as G0 bytes. Any unlisted input returns 0.
	/// </summary>
	public class Uni2ExtendedArabicTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 672:22 673:23 679:24 67a:25 67b:26 67c:27 67d:28 67e:29 67f:2a 680:2b 681:2c 682:2d 683:2e 684:2f 685:30 " +
				"686:31 687:33 688:34 689:35 68a:36 68b:37 68c:38 68d:39 68e:3a 68f:3b 690:3c 691:3d 692:3e 693:3f 694:40 " +
				"695:41 696:42 697:43 698:44 699:45 69a:46 69b:47 69c:48 69d:4a 69e:4b 69f:4d 6a0:4e 6a1:50 6a2:51 6a3:52 " +
				"6a4:53 6a5:54 6a6:55 6a7:56 6a8:57 6a9:58 6aa:59 6ab:5a 6ac:5b 6ad:5c 6ae:5d 6af:5e 6b0:5f 6b1:60 6b2:61 " +
				"6b3:62 6b4:63 6b5:64 6b6:65 6b7:66 6b8:67 6b9:6c 6ba:68 6bb:69 6bc:6a 6bd:6b 6be:6d 6bf:32 6c0:6e 6c4:6f " +
				"6c5:70 6c6:71 6ca:72 6cb:73 6cd:74 6ce:75 6d0:76 6d2:77 6d3:78 6fa:49 6fb:4c 6fc:4f 6fd:21");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Basic Cyrillic set (ESC ( N), as G0 bytes. Any unlisted input returns 0.
	/// </summary>
	public class Uni2BasicCyrillicTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 21:21 22:22 23:23 24:24 25:25 26:26 27:27 28:28 29:29 2a:2a 2b:2b 2c:2c 2d:2d 2e:2e 2f:2f 30:30 31:31 " +
				"32:32 33:33 34:34 35:35 36:36 37:37 38:38 39:39 3a:3a 3b:3b 3c:3c 3d:3d 3e:3e 3f:3f 410:61 411:62 412:77 " +
				"413:67 414:64 415:65 416:76 417:7a 418:69 419:6a 41a:6b 41b:6c 41c:6d 41d:6e 41e:6f 41f:70 420:72 421:73 " +
				"422:74 423:75 424:66 425:68 426:63 427:7e 428:7b 429:7d 42b:79 42c:78 42d:7c 42e:60 42f:71 430:41 431:42 " +
				"432:57 433:47 434:44 435:45 436:56 437:5a 438:49 439:4a 43a:4b 43b:4c 43c:4d 43d:4e 43e:4f 43f:50 440:52 " +
				"441:53 442:54 443:55 444:46 445:48 446:43 447:5e 448:5b 449:5d 44a:5f 44b:59 44c:58 44d:5c 44e:40 44f:51");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Extended Cyrillic set (ESC ( Q), as G0 bytes. Any unlisted input returns 0.
	/// </summary>
	public class Uni2ExtendedCyrillicTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 5b:5b 5d:5d 5f:5f 401:64 402:61 403:62 404:63 405:65 406:66 407:67 408:68 409:69 40a:6a 40b:6b 40c:6c " +
				"40e:6d 40f:6e 42a:6f 451:44 452:41 453:42 454:43 455:45 456:46 457:47 458:48 459:49 45a:4a 45b:4b 45c:4c " +
				"45e:4d 45f:4e 462:70 463:50 46a:73 46b:53 472:71 473:51 474:72 475:52 490:60 491:40");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Greek set (ESC ( S), as G0 bytes. Any unlisted input returns 0.
	/// </summary>
	public class Uni2GreekTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 ab:30 bb:31 314:26 342:24 345:27 374:34 375:35 37e:3f 387:3b 391:41 392:42 393:44 394:45 395:46 396:49 " +
				"397:4a 398:4b 399:4c 39a:4d 39b:4e 39c:4f 39d:50 39e:51 39f:52 3a0:53 3a1:55 3a3:56 3a4:58 3a5:59 3a6:5a " +
				"3a7:5b 3a8:5c 3a9:5d 3b1:61 3b2:62 3b3:64 3b4:65 3b5:66 3b6:69 3b7:6a 3b8:6b 3b9:6c 3ba:6d 3bb:6e 3bc:6f " +
				"3bd:70 3be:71 3bf:72 3c0:73 3c1:75 3c2:77 3c3:76 3c4:78 3c5:79 3c6:7a 3c7:7b 3c8:7c 3c9:7d 3d0:63 3da:47 " +
				"3db:67 3dc:48 3dd:68 3de:54 3df:74 3e0:5e 3e1:7e 201c:32 201d:33");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Maps Unicode to the MARC-8 Hebrew set (ESC ( 2), as G0 bytes. Any unlisted input returns 0.
	/// </summary>
	public class Uni2HebrewTable : java.lang.Object, UnicodeTable
	{
		// "unicode:byte" pairs in hex, from the MARC-8 code tables.
		private static readonly System.Collections.Generic.Dictionary<int, int> table = MarcCodeTable.parse(
				"20:20 21:21 23:23 24:24 25:25 26:26 28:28 29:29 2a:2a 2b:2b 2c:2c 2e:2e 2f:2f 30:30 31:31 32:32 33:33 34:34 " +
				"35:35 36:36 37:37 38:38 39:39 3a:3a 3b:3b 3c:3c 3d:3d 3e:3e 3f:3f 5b:5b 5d:5d 5b0:47 5b1:4a 5b2:48 5b3:49 " +
				"5b4:44 5b5:43 5b6:42 5b7:40 5b8:41 5b9:45 5bb:46 5bc:4b 5be:2d 5bf:4c 5c1:4d 5d0:60 5d1:61 5d2:62 5d3:63 " +
				"5d4:64 5d5:65 5d6:66 5d7:67 5d8:68 5d9:69 5da:6a 5db:6b 5dc:6c 5dd:6d 5de:6e 5df:6f 5e0:70 5e1:71 5e2:72 " +
				"5e3:73 5e4:74 5e5:75 5e6:76 5e7:77 5e8:78 5e9:79 5ea:7a 5f0:7b 5f1:7c 5f2:7d 5f3:27 5f4:22 fb1e:4e");

		public virtual int convert(int c)
		{
			int b;
			return table.TryGetValue(c, out b) ? b : 0;
		}
	}

	/// <summary>
	/// Reads the "unicode:code" hex pair lists of the Uni2* tables.
	/// </summary>
	internal static class MarcCodeTable
	{
		internal static System.Collections.Generic.Dictionary<int, int> parse(string pairs)
		{
			System.Collections.Generic.Dictionary<int, int> table = new System.Collections.Generic.Dictionary<int, int>();
			foreach (string pair in pairs.Split(' '))
			{
				int colon = pair.IndexOf(':');
				table[System.Convert.ToInt32(pair.Substring(0, colon), 16)] = System.Convert.ToInt32(pair.Substring(colon + 1), 16);
			}
			return table;
		}
	}
}
