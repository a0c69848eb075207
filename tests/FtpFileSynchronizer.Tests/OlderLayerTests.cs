/*
 * Checks the NHibernateCheck console program and the older DAO layer. The program is started with
 * stdin and stdout redirected, and its output is matched line by line. The DAO test sessions come
 * from NHibernateSession. It uses three separate sessions, each flushed before it closes, so each
 * find reads what an earlier session wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NHibernate;
using WELRITEC.Common;
using WELRITEC.DAO;
using WELRITEC.Entity;
using WELRITEC.Exception;
using Xunit;

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// The NHibernate check (007) as built, and the older DAO / Entity layer on sessions of the
    /// check's configuration (this test assembly's config is the check's App.config).
    /// </summary>
    public class OlderLayerTests
    {
        [Fact]
        public void CheckSavesReloadsAndDeletesThenWaitsForEnter()
        {
            // Climbs five levels from the test output folder to the check's own Debug build
            // folder.
            string dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "NHibernateCheck", "bin", "Debug"));
            Process p = Process.Start(new ProcessStartInfo("mono", "NHibernateCheck.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Written before reading output; without it the check's final wait for Enter would
            // keep ReadToEnd from returning.
            p.StandardInput.WriteLine();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000));
            Assert.Equal(0, p.ExitCode);
            // Lines are trimmed to drop carriage returns. The ID line at index 2 varies, so only
            // its start is checked, and the line at index 3 is skipped by Skip(4).
            string[] lines = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "Configure NHibernate...", "Saving a test FileInfo object to the database..." }, lines.Take(2));
            Assert.StartsWith("The FileInfo object was assigned an ID of ", lines[2]);
            Assert.Equal(new[] { "The user was reloaded successfully!", "Deleting the FileInfo...", "Confirming the FileInfo record is deleted...", "Done. Press Enter to exit..." }, lines.Skip(4));
        }

        [Fact]
        public void NHibernateSessionOpensASessionOfTheCheckConfiguration()
        {
            using (ISession session = NHibernateSession.Session)
            {
                Assert.True(session.IsOpen);
                // Metadata for WELRITEC_FileInfoInfo shows the session factory loaded that class's
                // mapping.
                Assert.NotNull(session.SessionFactory.GetClassMetadata(typeof(WELRITEC_FileInfoInfo)));
            }
        }

        [Fact]
        public void DaoAddsFindsUpdatesDeletesAndRejectsNull()
        {
            WELRITEC_ConnectInfoDao dao = new WELRITEC_ConnectInfoDao();
            WELRITEC_ConnectInfoInfo cii = new WELRITEC_ConnectInfoInfo();
            // A new GUID keeps the record from clashing with rows left by other runs.
            cii.CI_ID = Guid.NewGuid().ToString();
            cii.CI_Name = "old";
            using (ISession session = NHibernateSession.Session)
            {
                dao.Add(session, cii);
                session.Flush();
            }
            using (ISession session = NHibernateSession.Session)
            {
                WELRITEC_ConnectInfoInfo found = dao.FindById(session, cii);
                Assert.Equal("old", found.CI_Name);
                Assert.Contains(dao.FindAll(session), c => c.CI_ID == cii.CI_ID);
                found.CI_Name = "new";
                dao.Update(session, found);
                session.Flush();
            }
            using (ISession session = NHibernateSession.Session)
            {
                Assert.Equal("new", dao.FindById(session, cii).CI_Name);
                dao.Delete(session, dao.FindById(session, cii));
                session.Flush();
                // Deletion is checked inside the same session that deleted and flushed.
                Assert.Null(dao.FindById(session, cii));
                // A null entity throws MyArgumentNullException whose ParamName is
                // "welriTec_ConnectInfoInfo", spelled as it stands.
                MyArgumentNullException ex = Assert.Throws<MyArgumentNullException>(() => dao.Add(session, null));
                Assert.Equal("welriTec_ConnectInfoInfo", ex.ParamName);
            }
        }
    }
}
