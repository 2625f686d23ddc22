/*
 * Drives each entity type through insert, update and delete against the real database. One generic
 * helper does this and checks results through a fresh data context. Further tests cover the bulk
 * insert and delete of SMSTemplate, and updating a row that was never stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CalbeTra.Tests
{
    // The record jobs of each entity class: insert (key from the database), update (read back
    // through a new context) and delete (row gone).
    public class EntityTests
    {
        /// <summary>
        /// A new context on each call reads from the database, not from a context that may hold the
        /// entity. The key is a delegate that cannot be turned into SQL, so the whole table is
        /// filtered in memory. SingleOrDefault gives null when no row matches and throws on
        /// duplicates.
        /// </summary>
        static T Find<T>(Func<T, long> key, long id) where T : class
        {
            return new EvbetraDataContext(SystemDetails.GetConnectionString).GetTable<T>().AsEnumerable().SingleOrDefault(r => key(r) == id);
        }

        /// <summary>
        /// The calls go through dynamic, so this one helper serves every entity type that has these
        /// methods. A type lacking one fails only at run time.
        /// </summary>
        static void InsertUpdateDelete<T>(T row, Func<T, long> key, Action<T> change, Func<T, object> changed) where T : class
        {
            ((dynamic)row).insert_Data();
            // The insert must write the database-generated key back into the object; a zero here
            // fails the next assertion.
            long id = key(row);
            Assert.True(id > 0);

            change(row);
            ((dynamic)row).update_Data();
            // The changed field of the local object is compared with the value read back by a
            // separate context.
            Assert.Equal(changed(row), changed(Find(key, id)));

            ((dynamic)row).delete_Data();
            Assert.Null(Find(key, id));
        }

        [Fact]
        public void IncomingAPICall()
        {
            InsertUpdateDelete(new IncomingAPICall { APIUri = "/api", JsonRequest = "{}", Source = "SMS", ReqDate = DateTime.Now },
                r => r.ID, r => r.JsonResponse = "{\"ok\":1}", r => r.JsonResponse);
        }

        [Fact]
        public void LogMaster()
        {
            InsertUpdateDelete(new LogMaster { MobileNo = "98", UniqueCode = "1", Result = "Positive", VerificationCount = 1, VerifiedDate = DateTime.Now },
                r => r.ID, r => r.VerificationCount = 2, r => r.VerificationCount);
        }

        [Fact]
        public void ManufacturerLogin()
        {
            InsertUpdateDelete(new ManufacturerLogin { ManufacturerCode = "M1", ManufacturerName = "Calbe", Password = "p" },
                r => r.ID, r => r.ManufacturerNickName = "CB", r => r.ManufacturerNickName);
        }

        [Fact]
        public void ManufacturerMaster()
        {
            InsertUpdateDelete(new ManufacturerMaster { ManufacturerCode = "M1", ManufacturerName = "Calbe", City = "Delhi" },
                r => r.ID, r => r.City = "Pune", r => r.City);
        }

        [Fact]
        public void ProductTransfer()
        {
            InsertUpdateDelete(new ProductTransfer { FromProduct = "1", ToProduct = "2", CreatedOn = DateTime.Now },
                r => r.TransferID, r => r.ToProduct = "3", r => r.ToProduct);
        }

        [Fact]
        public void RequestMaster()
        {
            InsertUpdateDelete(new RequestMaster { ProductCode = "1", ProductName = "Syrup", CreatedOn = DateTime.Now },
                r => r.RequestID, r => r.ProductName = "Tablet", r => r.ProductName);
        }

        [Fact]
        public void SMSTemplate()
        {
            InsertUpdateDelete(new SMSTemplate { Template = "Hello", TemplateType = "Positive" },
                r => r.ID, r => r.Template = "Bye", r => r.Template);
        }

        [Fact]
        public void SerialMaster()
        {
            InsertUpdateDelete(new SerialMaster { UniqueCode = "9000000000001", ProductCode = "1", Active = true, CreatedOn = DateTime.Now },
                r => r.SerialID, r => r.VerificationCount = 5, r => r.VerificationCount);
        }

        [Fact]
        public void BulkInsertAndBulkDelete()
        {
            var rows = new List<SMSTemplate> { new SMSTemplate { Template = "A" }, new SMSTemplate { Template = "B" } };
            CalbeTra.SMSTemplate.insert_BulkData(rows);
            // insert_BulkData must assign a stored ID to every object in the list, or these
            // lookups find nothing.
            Assert.All(rows, r => Assert.NotNull(Find<SMSTemplate>(t => t.ID, r.ID)));

            CalbeTra.SMSTemplate.delete_BulkData(rows);
            Assert.All(rows, r => Assert.Null(Find<SMSTemplate>(t => t.ID, r.ID)));
        }

        [Fact]
        public void UpdateOfARowNotStoredThrows()
        {
            // long.MaxValue serves as an ID no stored row has, and an update of such an object is
            // expected to throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new SMSTemplate { ID = long.MaxValue, Template = "x" }.update_Data());
        }
    }
}
