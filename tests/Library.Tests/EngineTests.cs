/*
 * Unit tests for Library.Engine: JsonHelper round trips, ActionInfo's parameters, callbacks and
 * alerts, PageInfo's paging numbers, and EntityInfo's XML attribute store with values that expire
 * by age or by day. BasePage is driven with a hand-built HttpContext whose response writes into a
 * StringWriter, so the JSON the page sends can be parsed back and inspected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Library.Engine;
using Xunit;

namespace Library.Tests
{
    public class EngineTests
    {
        [Fact]
        public void JsonHelper_RoundTripsAndKeepsCrLfInValues()
        {
            AlertInfo a = new AlertInfo { AlertId = 7, Title = "t\"x", Context = "c" };
            AlertInfo back = JsonHelper.FromJSON<AlertInfo>(JsonHelper.ToJSON(a));
            Assert.Equal(7, back.AlertId);
            Assert.Equal("t\"x", back.Title);

            // The serializer escapes a CRLF inside a value, so the <br/> rule leaves values alone.
            string json = JsonHelper.ToJSON(new AlertInfo { Title = "a\r\nb" });
            Assert.DoesNotContain("<br/>", json);
            Assert.Equal("a\r\nb", JsonHelper.FromJSON<AlertInfo>(json).Title);
            // Malformed JSON throws rather than giving null or an empty object.
            Assert.ThrowsAny<Exception>(() => JsonHelper.FromJSON<AlertInfo>("{not json"));
        }

        [Fact]
        public void ActionInfo_ParamsCallbacksAlertsAndJson()
        {
            ActionInfo a = new ActionInfo { ActionType = "save" };
            a.Param["id"] = "3";
            Assert.Equal("3", a.GetParam("id"));
            // Param lookups are case-sensitive: "ID" does not find "id".
            Assert.Null(a.GetParam("ID"));

            a.AddCallBackParam("k", "1");
            // A second AddCallBackParam with the same key keeps the first value instead of
            // overwriting it or throwing.
            a.AddCallBackParam("k", "2");
            Assert.Equal("1", a.CallBack["k"]);

            a.AddAlert(5, "title", "text");
            // Callbacks and alerts survive ToJSON and FromJSON together with ActionType.
            ActionInfo back = JsonHelper.FromJSON<ActionInfo>(a.ToJSON());
            Assert.Equal("save", back.ActionType);
            Assert.Equal("1", back.CallBack["k"]);
            Assert.Equal("title", back.AlertInfoList.Single().Title);
        }

        /// <summary>
        /// Deal adds a callback and then throws, to show that the callback set before the failure
        /// is still sent and the exception becomes an alert.
        /// </summary>
        private class EchoPage : BasePage
        {
            protected override void Deal(ActionInfo mActionInfo)
            {
                mActionInfo.AddCallBackParam("done", mActionInfo.ActionType);
                throw new InvalidOperationException("fails after the callback");
            }
        }

        [Fact]
        public void BasePage_EchoesTheActionInfoOfTheRequest()
        {
            string data = new ActionInfo { ActionType = "load" }.ToJSON();
            StringWriter writer = new StringWriter();
            // The request carries the ActionInfo JSON, URL-encoded, in the "data" form field; the
            // response body goes into writer.
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/a.aspx", "data=" + HttpUtility.UrlEncode(data)), new HttpResponse(writer));

            new EchoPage().ProcessRequest(context);
            // Flush moves the buffered response into the StringWriter before it is read.
            context.Response.Flush();

            ActionInfo back = JsonHelper.FromJSON<ActionInfo>(writer.ToString());
            Assert.Equal("load", back.ActionType);
            Assert.Equal("load", back.CallBack["done"]);
            // The exception message arrives as the Context of the only alert.
            Assert.Equal("fails after the callback", back.AlertInfoList.Single().Context);
        }

        [Fact]
        public void PageInfo_CreatesFromActionAndPagesAList()
        {
            ActionInfo a = new ActionInfo();
            // PageInfo(3, 10) is page 3 with 10 per page; CreatePageInfo reads it back from the
            // JSON in the "PageInfo" parameter.
            a.Param["PageInfo"] = JsonHelper.ToJSON(new PageInfo(3, 10));
            PageInfo pi = PageInfo.CreatePageInfo(a);
            Assert.Equal(3, pi.PageNo);

            List<int> items = Enumerable.Range(1, 25).ToList();
            List<int> page = PageInfo.GetPageList(items, pi);
            // 25 items at 10 per page: page 3 holds 21 to 25 and PageCount is 3. PrevPage is 2,
            // NextPage stays 3 on the last page, and FromPage and ToPage come out as 1 and 10.
            Assert.Equal(new[] { 21, 22, 23, 24, 25 }, page);
            Assert.Equal(25, pi.RecordCount);
            Assert.Equal(3, pi.PageCount);
            Assert.Equal(2, pi.PrevPage);
            Assert.Equal(3, pi.NextPage);
            Assert.Equal(1, pi.FromPage);
            Assert.Equal(10, pi.ToPage);
            // Page 4 is past the end and gives an empty list.
            Assert.Empty(PageInfo.GetPageList(items, new PageInfo(4, 10)));

            // A page size of 0 hands back the same list instance and sets the page number and page
            // count to 1.
            PageInfo all = new PageInfo(0, 0);
            Assert.Same(items, PageInfo.GetPageList(items, all));
            Assert.Equal(1, all.PageNo);
            Assert.Equal(1, all.PageCount);
        }

        [Fact]
        public void EntityInfo_AttributesAndTimedValues()
        {
            EntityInfo e = new EntityInfo();
            // A missing attribute reads as "", not null.
            Assert.Equal("", e.GetAttribute("name"));
            e.SetAttribute("name", "a");
            e.SetAttribute("name", "b");
            // Attributes renders the store as one XML Root element; setting a name again replaces
            // its value.
            Assert.Equal("<Root name=\"b\" />", e.Attributes);

            e.SetAttributeByTime("hits", "4");
            Assert.Equal("4", e.GetAttributeByTime("hits", TimeSpan.FromMinutes(1)));
            // The stamp is stored as ticks under the name plus "_Time"; backdating it two hours
            // makes the value older than the one-hour limit, so it reads as "0".
            e.SetAttribute("hits_Time", DateTime.Now.AddHours(-2).Ticks.ToString());
            Assert.Equal("0", e.GetAttributeByTime("hits", TimeSpan.FromHours(1)));

            // The first read of a day stamps it; only then does a set keep its value.
            e.SetAttributeByToday("views", "9");
            // The value of a day-bound attribute is kept under "_Time_Val", and nothing was stored
            // by the set before the first read.
            Assert.Equal("", e.GetAttribute("views_Time_Val"));
            Assert.Equal("0", e.GetAttributeByToday("views"));
            e.SetAttributeByToday("views", "9");
            Assert.Equal("9", e.GetAttributeByToday("views"));
            // The day stamp is today's date in ticks, at midnight.
            Assert.Equal(DateTime.Today.Ticks.ToString(), e.GetAttribute("views_Time"));

            // Assigning Attributes parses the XML, so a copy built from the string reads the same
            // values.
            EntityInfo loaded = new EntityInfo { Attributes = e.Attributes };
            Assert.Equal("b", loaded.GetAttribute("name"));
            loaded.Attributes = "<broken";
            // XML that cannot be parsed leaves an empty Root instead of throwing.
            Assert.Equal("<Root />", loaded.Attributes);
        }
    }
}
