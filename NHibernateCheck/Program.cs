/*
 * Runs a save, reload and delete round trip for one file-info record through NHibernate, logging
 * to the console. It configures log4net and NHibernate, builds one session factory, then opens
 * three sessions one after another, each disposed in a finally block. The generated key in fileid
 * links the three steps, so they must run in this order.
 */
using System;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Cfg;
using WELRITEC.Entity;
using System.Diagnostics; 
using Config = log4net.Config;

namespace WELRITEC.WinForm
{
    static class Program
    {
        [STAThread]
        private static void Main()
        {

            // Empty until the first session assigns the new record's key. The reload and delete
            // sessions look the record up by this value.
            String fileid = "";

            Config.XmlConfigurator.Configure();

            Configuration cfg = new Configuration();
            Console.WriteLine("Configure NHibernate...");
            // The mapping file path is relative to the working directory. It is added before
            // Configure reads NHibernate's default configuration.
            cfg.AddFile("../../hibernate.hbm.cfg");
            cfg.Configure();

            // The one factory opens all three sessions, so each step sees the same mappings and
            // connection settings.
            ISessionFactory factory = cfg.BuildSessionFactory();

            //获取Session
            ISession session = factory.OpenSession();
            
            try
            {
                //Save an object to the database
                Console.WriteLine("Saving a test FileInfo object to the database...");
                WELRITEC_FileInfoInfo fii;

                fii = new WELRITEC_FileInfoInfo();

                // The key is a GUID string set before Save, so fileid is known without reading
                // Save's return value.
                fii.FI_ID = System.Guid.NewGuid().ToString();
                fii.CI_ID = System.Guid.NewGuid().ToString();
                fii.FI_Name = "测试文件.pdf";
                fii.FI_Path = "/";
                fii.FI_RemoteTime = Convert.ToDateTime("2008-03-04 12:12:12");
                fii.FI_LocalTime = Convert.ToDateTime("2008-07-26 23:23:11"); 

                fileid = fii.FI_ID;
                session.Save(fii);
                // Flush sends the INSERT now. The session is disposed next, and the later Get must
                // find the row in the database.
                session.Flush();

                Console.WriteLine("The FileInfo object was assigned an ID of " + fileid + "!");
                Debug.Assert(!String.IsNullOrEmpty(fileid), "The Id should have been returned.");
            }
            finally
            {
                session.Dispose();
            }

            session = factory.OpenSession();
            try
            {
                //Test to load an object from the database
                Console.WriteLine("Attempting to reload FileInfo with ID " + fileid + "...");

                WELRITEC_FileInfoInfo fii = (WELRITEC_FileInfoInfo)session.Get(Type.GetType("WELRITEC.Entity.WELRITEC_FileInfoInfo, WELRITEC.Entity"), fileid);
                Debug.Assert(fii.FI_ID == fileid, "The wrong Id field was returned.");
                Console.WriteLine("The user was reloaded successfully!");
            }
            finally
            {
                session.Dispose();
            }

            session = factory.OpenSession();
            try
            {
                //Test to delete the object
                Console.WriteLine("Deleting the FileInfo...");
                WELRITEC_FileInfoInfo fii;
                // Load may return a proxy without querying. Delete only schedules the removal.
                fii = (WELRITEC_FileInfoInfo)session.Load(Type.GetType("WELRITEC.Entity.WELRITEC_FileInfoInfo, WELRITEC.Entity"), fileid);
                session.Delete(fii);

                try
                {
                    Console.WriteLine("Confirming the FileInfo record is deleted...");
                    WELRITEC_FileInfoInfo fii2 = (WELRITEC_FileInfoInfo)session.Get(Type.GetType("WELRITEC.Entity.WELRITEC_FileInfoInfo, WELRITEC.Entity"), fileid);
                    // Get here finds the instance already marked deleted in this session: older
                    // NHibernate throws ObjectDeletedException, NHibernate 5 returns null. Only a
                    // returned instance means the delete was not seen.
                    if (fii2 != null)
                    {
                        throw new InvalidOperationException("The load should not have succeeded.");
                    }
                }
                catch (NHibernate.ObjectDeletedException odele)
                {
                    //标记为删除了。
                    Console.WriteLine(odele.Message);
                }
                // The DELETE reaches the database only here, after the confirmation Get. That
                // check therefore rests on the session's own deleted state.
                session.Flush();
            }
            finally
            {
                session.Dispose();
            }

            Console.WriteLine("Done. Press Enter to exit...");
            // Waits for Enter so the console output stays visible.
            Console.ReadLine();
        }
    }
}
