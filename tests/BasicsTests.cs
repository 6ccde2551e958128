/*
 * Tests that pin down how the RG.Basics result objects, set lists, tables, XML node and text and
 * date helpers behave, as the QUARELOR code relies on them. Each test makes its own values, so no
 * state is shared and the tests can run in any order. Several asserts check return conventions
 * that are easy to get backwards, such as sort returning true on failure.
 */
using System;
using RG.Basics;
using Xunit;

namespace Tests
{
    public class RsltStatusTests
    {
        [Fact]
        public void NewRsltIsNotOkUntilSet()
        {
            var r = new Rslt();
            Assert.True(r.notOK());
            r.setOK();
            Assert.True(r.isOK());
        }

        [Fact]
        public void CheckRsltKeepsEarlierErrorAndCopiesNewOne()
        {
            var r = new Rslt(true);
            // checkRslt returns false for an error result and takes over its message; a later OK
            // result does not clear it, so the status stays inError.
            Assert.False(r.checkRslt(new Rslt(RsltStatVal.inError, "boom")));
            Assert.Equal("boom", r.getRsltLastMsg());
            Assert.False(r.checkRslt(new Rslt(true)));
            Assert.Equal(RsltStatVal.inError, r.getRsltStatVal());
        }

        [Fact]
        public void EmptyCountsAsOkOnlyThroughEmptyIsOK()
        {
            // An isEmpty result is notOK by itself, and counts as OK only through isOK(true) or
            // another result's emptyIsOK; checkRslt still rejects it.
            var empty = new Rslt(RsltStatVal.isEmpty);
            Assert.True(empty.notOK());
            Assert.True(empty.isOK(true));
            var r = new Rslt(true);
            Assert.True(r.emptyIsOK(empty));
            Assert.False(r.checkRslt(empty));
        }

        [Fact]
        public void ListsReportEmptyAndErrors()
        {
            var lst = new RsltLst();
            // setOK on a list with no items still counts as notOKorEmpty; one Add makes it
            // non-empty, and setInError makes it fail again despite the item.
            lst.setOK();
            Assert.True(lst.notOKorEmpty());
            lst.Add("x");
            Assert.True(lst.isNotEmpty());
            lst.setInError("bad");
            Assert.True(lst.notOKorEmpty());
            var sized = new RsltLst(4);
            sized.setOK();
            Assert.True(sized.isOK());

            // A new Rslt2DArray is not OK before rows arrive. getCell takes the column, then the
            // row, so cell (1, 0) of the row {"a", "b"} is "b".
            var arr = new Rslt2DArray(2);
            Assert.False(arr.isOK());
            arr.AddRange(new[] { new[] { "a", "b" } });
            Assert.True(arr.isNotEmpty());
            Assert.Equal("b", (string)arr.getCell(1, 0));
        }
    }

    public class SetListTests
    {
        /// <summary>
        /// L builds a SetList in argument order, and J joins it with commas so that each result is
        /// checked as one string.
        /// </summary>
        static SetList L(params string[] v) { var s = new SetList(); foreach (var x in v) s.Add(x); return s; }
        static string J(SetList s) { return string.Join(",", (string[])s.ToArray(typeof(string))); }

        [Fact]
        public void DistinctSortsAndRemovesRepeats()
        {
            var s = L("b", "a", "b", "a", "a");
            // distinct both sorts and drops repeats: b,a,b,a,a becomes a,b.
            s.distinct();
            Assert.Equal("a,b", J(s));
        }

        [Fact]
        public void IntersectKeepsCommonEntries()
        {
            var s = L("c", "a", "b", "e");
            // intersect keeps the shared entries in sorted order: c,a,b,e with e,b,x gives b,e.
            s.intersect(L("e", "b", "x"));
            Assert.Equal("b,e", J(s));
        }

        [Fact]
        public void SubtractRemovesEveryOccurrenceAndKeepsOrder()
        {
            var s = L("c", "a", "c", "b");
            // Unlike distinct and intersect, subtract keeps the remaining order: both c entries
            // go, leaving a,b.
            s.subtract(L("c"));
            Assert.Equal("a,b", J(s));
        }

        [Fact]
        public void MergeJoinsWithoutRepeats()
        {
            var s = L("b", "a");
            // merge yields a sorted list without repeats: b,a plus a,c gives a,b,c.
            s.merge(L("a", "c"));
            Assert.Equal("a,b,c", J(s));
            Assert.True(s.isOK());
        }
    }

    public class TableTests
    {
        static RsltTable T(params string[][] rows)
        {
            // Every table from T has two columns headed k and v.
            var t = new RsltTable(2, new[] { "k", "v" });
            t.AddRange(rows);
            return t;
        }

        [Fact]
        public void SortNumericAndTextBothDirections()
        {
            var t = T(new[] { "10", "x" }, new[] { "9", "y" }, new[] { "", "z" });
            // sort(column, descending, numeric) returns false when it succeeds. Numeric ascending
            // puts the empty cell first, then 9, then 10, where a text sort would place 10 before
            // 9; the second call sorts column 1 as text descending, so z comes first.
            Assert.False(t.sort(0, false, true));
            Assert.Equal("", (string)t.getCell(0, 0));
            Assert.Equal("10", (string)t.getCell(0, 2));
            Assert.False(t.sort(1, true, false));
            Assert.Equal("z", (string)t.getCell(1, 0));
        }

        [Fact]
        public void SortFailureKeepsOrder()
        {
            var t = T(new[] { "b", "1" }, new[] { "a", "2" });
            // A numeric sort over non-numbers returns true and leaves the rows in their old order.
            Assert.True(t.sort(0, false, true));
            Assert.Equal("b", (string)t.getCell(0, 0));
        }

        [Fact]
        public void MergeAddsRowsCopiesErrorsAndRejectsOtherWidth()
        {
            var t = T(new[] { "a", "1" });
            // Merging a table of the same width appends its rows, here giving two.
            t.merge(T(new[] { "b", "2" }));
            Assert.Equal(2, t.getRowNum());
            var bad = T(new[] { "c", "3" });
            bad.setInError("nope");
            // A table in error adds no rows but passes its error on, so t turns notOK.
            t.merge(bad);
            Assert.Equal(2, t.getRowNum());
            Assert.True(t.notOK());
            var ok = T(new[] { "a", "1" });
            var wide = new RsltTable(3, new[] { "a", "b", "c" });
            wide.AddRange(new[] { new[] { "1", "2", "3" } });
            // A table of another width is not merged; the merge throws ApplicationException
            // instead.
            Assert.Throws<ApplicationException>(() => ok.merge(wide));
            var fresh = new RsltTable(2, new[] { "k", "v" });
            // Merging into a new empty table adds the row and leaves the table OK.
            fresh.merge(T(new[] { "d", "4" }));
            Assert.Equal(1, fresh.getRowNum());
            Assert.True(fresh.isOK());
        }
    }

    public class XmlNodeTests
    {
        [Fact]
        public void TextNodeWithBadNameIsReportedAsError()
        {
            var root = new RsltXMLNode("Fix");
            Assert.True(root.appTxtNode("Title", "t").isOK());
            // A name with a space is not a valid XML element name, so appTxtNode reports an error,
            // and the root node takes on the error status too.
            Assert.True(root.appTxtNode("bad name", "t").notOK());
            Assert.True(root.notOK());
        }
    }

    public class FormatTests
    {
        [Fact]
        public void HtmlEncodeDecodeRoundTrip()
        {
            string s = "a<b>&\u00e4";
            string enc = SFormatter.encodeHTML(s);
            // encodeHTML escapes <, > and & and writes the umlaut as a named entity; decodeHTML
            // undoes one level only, so "&amp;lt;" turns into "&lt;", not "<".
            Assert.Equal("a&lt;b&gt;&amp;&auml;", enc);
            Assert.Equal(s, SFormatter.decodeHTML(enc));
            Assert.Equal("&lt;", SFormatter.decodeHTML("&amp;lt;"));
        }

        [Fact]
        public void UrlEncodeEscapesPercentFirst()
        {
            // Space becomes +, while +, # and % become %2B, %23 and %25; because % is escaped
            // first, the % of the later escapes is not escaped again.
            Assert.Equal("a+%2B%23%25", SFormatter.encodeURL("a +#%"));
        }

        [Fact]
        public void IsoDateHelpers()
        {
            var d = new DateTime(2004, 5, 6, 7, 8, 9);
            // The ISO form keeps minutes and drops seconds; the date helper gives "" when the
            // value has no time part.
            Assert.Equal("2004-05-06T07:08", BTools.getISODateTime(d));
            Assert.Equal("2004-05-06", BTools.getDateFromISODateTime("2004-05-06T07:08"));
            Assert.Equal("07:08", BTools.getTimeFromISODateTime("2004-05-06T07:08"));
            Assert.Equal("", BTools.getDateFromISODateTime("2004-05-06"));
        }
    }
}
