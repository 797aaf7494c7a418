/*
 * Moves download entries between three DevExpress TreeList controls on the open form named "Main"
 * and reads and writes their cells by column name: treeList1 is the main list, treeList2 takes
 * ended and dead links, and treeList3 takes deleted ones. Every method looks the form up through
 * Application.OpenForms, so that form must be open. Status callbacks find a treeList1 row by its
 * link or its decrypted link and rewrite its cells. The ending and failure paths collect the row's
 * values, then use BeginInvoke to queue the row's creation, removal or re-marking on the control's
 * thread. The queued handlers decrement main.CurrentSimDownL and call
 * main.AfterAllDownloadFinished when main.StartQuery() returns true.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using MyDownloader.Core;
using System.Runtime.Remoting.Contexts;
using Microsoft.Win32;

namespace DataGet3
{
    /// <summary>
    /// Holds no state of its own; all the lists and counters it uses live on the Main form.
    /// </summary>
    class ListAlgorithms
    {
        /// <summary>
        /// A listát kiválasztja, és visszaadja
        /// </summary>
        /// <returns></returns>
        public TreeList SelectTreeList()
        {
            // Tests visibility in a fixed order: treeList1, then treeList2. treeList3 is returned
            // whenever neither of them is visible, whether or not treeList3 is visible itself.
            Main main = (Main)Application.OpenForms["Main"];
            if (main.treeList1.Visible)
            {
                return main.treeList1;
            }
            else
            {
                if (main.treeList2.Visible)
                {
                    return main.treeList2;
                }
                else
                {
                    return main.treeList3;
                }
            }

        }
        /// <summary>
        /// A linkhez készített listásított megjegyzéseket adja vissza
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetNote(string data)
        {
            Main main = (Main)Application.OpenForms["Main"];
            int index = -1;

            // The row is matched on the "decryptedlink" column, not on "Link". A missing row
            // leaves an index that can't be read.
            index = main.treeList1.Nodes.IndexOf(main.treeList1.FindNodeByFieldValue("decryptedlink", data));
            TreeListColumn column;
            string s;
            // Any exception, such as no matching row or an empty note cell on which ToString
            // fails, makes the method return null rather than throw.
            try
            {
                column = main.treeList1.Columns["note"];
                s = main.treeList1.Nodes[index].GetValue(column).ToString();
            }
            catch
            {
                s = null;
            }
            return s;
           
        }
        /// <summary>
        /// Folytatható-e a letöltés
        /// </summary>
        /// <param name="link"></param>
        /// <param name="inProgressLink"></param>
        /// <returns></returns>
        public bool ContinueDl(string link, string inProgressLink)
        {
            Main main = (Main)Application.OpenForms["Main"];
            int i = -1;
            bool becontinued = false;
            // ellenrző ciklus, hogy nem fut le már, vagy nem folyamatban van az akrült link
            for (int j = 0; j <= DownloadManager.Instance.Downloads.Count - 1; j++)
            {
                if (DownloadManager.Instance.Downloads[j].ResourceLocation.ToString().Equals(inProgressLink))
                {
                    becontinued = true;
                }
            }
            if (!becontinued)
            {
                // This lookup uses the "Link" column and the link argument, which can differ from
                // inProgressLink. A missing row gives -1.
                i = main.treeList1.Nodes.IndexOf(main.treeList1.FindNodeByFieldValue("Link", link));

                if (i != -1)
                {
                    // The result is true only when the row exists and its image index is 2. Every
                    // other image index gives false.
                    if (main.treeList1.Nodes[i].ImageIndex == 2)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// vágólapra másoláshoz szükséges string generálás a kijelölt listajelöltekből
        /// </summary>
        /// <param name="tl"></param>
        /// <returns></returns>
        public string CopyToClipboard(TreeList tl)
        {
            // Starts as null, so string concatenation treats it as empty and the result carries no
            // leading text.
            string s = null;
            TreeListColumn column = tl.Columns["Link"];
            // Every selected row except the last is written with a trailing CRLF, and the last is
            // appended without one. For example, with selected links a, b and c the result is
            // "a\r\nb\r\nc". At least one row must be selected, because with none the index Count
            // - 1 is -1 and the read on the next line fails.
            for (int i = 0; i <= tl.Selection.Count - 2; i++)
            {
                s = s + tl.Selection[i].GetValue(column).ToString() + "\r\n";
            }
            s = s + tl.Selection[tl.Selection.Count - 1].GetValue(column).ToString();
            return s;
        }
        /// <summary>
        /// Kijelölt elemek újra letöltése
        /// </summary>
        /// <param name="tl"></param>
        public void DownloadAgain(TreeList tl)
        {
            Main main = (Main)Application.OpenForms["Main"];

            // One array is reused for every selected row. CreateNodes copies the elements into a
            // new object array when it appends, so overwriting the array on the next pass doesn't
            // alter rows already added.
            string[] data = new string[9];
            TreeListColumn column;

            for (int i = 0; i <= tl.Selection.Count - 1; i++)
            {

                column = tl.Columns["Link"];
                data[0] = tl.Selection[i].GetValue(column).ToString();
                for (int f = 1; f <= 4; f++)
                {
                    data[f] = null;
                }
                // Only the link, the current time in slot 5 and the form's DownloadFolder in slot
                // 8 are kept, so progress, size and note are cleared for the new entry.
                data[5] = Convert.ToString(DateTime.Now);
                data[6] = null;
                data[7] = null;
                data[8] = main.DownloadFolder;

                // Always targets treeList1, which checks for duplicates. If the link is already
                // there nothing is added, and the return value of 1 is ignored.
                CreateNodes(main.treeList1, data, 0, 0, false);
                
            }
            //keresztezéses szálak miatt a másik treeList-ből csak törlés metódust hívunk
            tl.DeleteSelectedNodes();
        }
        /// <summary>
        /// Kijelölt listaelem letöltési mappáját adja vissza
        /// </summary>
        /// <param name="tl"></param>
        /// <returns></returns>
        public string DownloadLocation(TreeList tl)
        {
            // Reads only the first selected row. It throws if nothing is selected or if the cell
            // is empty.
            TreeListColumn column = tl.Columns["downloadtarget"];
            return tl.Selection[0].GetValue(column).ToString();
        }

        /// <summary>
        /// Kijelölt listaelem tulajdonságain való változtatásokat végleteszi el a listán
        /// </summary>
        /// <param name="tl"></param>
        /// <param name="Data"></param>
        public void ChangeLinkProperties(TreeList tl, string[] Data)
        {
            // Data[0] becomes the note and Data[1] the download target on the first selected row.
            // These match slots 4 and 5 of the array that GetLinkProperties returns.
            TreeListColumn column = tl.Columns["note"];
            tl.Selection[0].SetValue(column, Data[0]);
            column = tl.Columns["downloadtarget"];
            tl.Selection[0].SetValue(column, Data[1]);
        }
        /// <summary>
        /// Kijelölt listaelem adatit gyűjti ki és adja vissza
        /// </summary>
        /// <param name="tl"></param>
        /// <returns></returns>
        public string[] GetLinkProperties(TreeList tl)
        {
            // Returns seven slots: 0 link, 1 percent, 2 full size, 3 downloaded size, 4 note, 5
            // download target, 6 the first entry loaded from the row's ".dg!" file. An unreadable
            // cell leaves its slot null.
            string[] strings = new string[7];
            TreeListColumn column = tl.Columns["Link"];

            strings[0] = tl.Selection[0].GetValue(column).ToString();

            // The file name is the text after the last '/'. For example, "a/b/c.zip" gives
            // "c.zip", and a link ending in '/' gives an empty name.
            string[] pathsep = strings[0].Split('/');
            string filename = pathsep[pathsep.Length - 1];

            // Unlike the cells that follow, the percent read has no try block, so an empty "%"
            // cell makes the whole method throw.
            column = tl.Columns["%"];
            strings[1] = tl.Selection[0].GetValue(column).ToString();

            try
            {
                column = tl.Columns["fullsize"];
                strings[2] = tl.Selection[0].GetValue(column).ToString();
            }
            catch
            {
                strings[2] = null;
            }

            try
            {
                column = tl.Columns["downloadedsize"];
                strings[3] = tl.Selection[0].GetValue(column).ToString();
            }
            catch
            {
                strings[3] = null;
            }

            try
            {
                column = tl.Columns["note"];
                strings[4] = tl.Selection[0].GetValue(column).ToString();
            }
            catch
            {
                strings[4] = null;
            }

            try
            {
                column = tl.Columns["downloadtarget"];
                strings[5] = tl.Selection[0].GetValue(column).ToString();
            }
            catch
            {
                strings[5] = null;
            }

            try
            {
                FileIO fo = new FileIO();
                // The download target and the file name are joined with no separator in between.
                // The target must already end with a directory separator to name a file inside
                // that folder. Any failure, including a null target, leaves slot 6 null.
                strings[6] = fo.LoadDSIFile(strings[5] + filename + ".dg!")[0];

            }
            catch
            {
                strings[6] = null;
            }

            return strings;
        }
        /// <summary>
        /// A szükséges adatok alapján létrehozza a node-okat. Feltöltés előtt ellenőrzi, hogy létezik-e már a link a listában
        /// </summary>
        /// <param name="tl"></param>
        /// <param name="data"></param>
        /// <param name="percent"></param>
        /// <param name="imageindex"></param>
        /// <param name="totop"></param>
        /// <returns></returns>
        public int CreateNodes(TreeList tl, string[] data, int percent, int imageindex, bool totop)
        {
            Main main = (Main)Application.OpenForms["Main"];
            // Only treeList1 refuses duplicates, and only by the "Link" value. The method returns
            // 1 when the link is already there and 0 when a row was added.
            if (tl == main.treeList1)
            {
                if(tl.Nodes.IndexOf(tl.FindNodeByFieldValue("Link", data[0])) == -1)
                {
                    tl.BeginUnboundLoad();
                    // Cells are given as: link, then percent, then data[1] through data[8], so
                    // data[0] never lands in the second column. The arguments -1, imageindex,
                    // imageindex and -1 mean a root-level node, the same image whether selected or
                    // not, and no state image.
                    tl.AppendNode(new object[] {
                    data[0],
                    percent,
                    data[1],
                    data[2],
                    data[3],
                    data[4],
                    data[5],
                    data[6],
                    data[7],
                    data[8]}, -1, imageindex, imageindex, -1);
                    tl.EndUnboundLoad();
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            else //befejezett/iddőtúllépett/sikertelen/halott listák betöltéséhez
            {
                // Rows for the other lists are always appended, even when the same link is already
                // present.
                tl.BeginUnboundLoad();
                tl.AppendNode(new object[] {
                    data[0],
                    percent,
                    data[1],
                    data[2],
                    data[3],
                    data[4],
                    data[5],
                    data[6],
                    data[7],
                    data[8]}, -1, imageindex, imageindex, -1);
                tl.EndUnboundLoad();
                //ez biztosítja, hogy a másik két listára csak eseti módon, a töltés befejezéséhez érkezve töltődjenek fel a node-ok
                //és ne startkor is elérjenek a végükre (a včgükre érve nem sorrendbe téve helyezi a node-okat listára)
                if (totop)
                {
                    // The row just appended is the last node, so moving it to index 0 puts the
                    // newest entry at the top. With totop false it stays at the bottom.
                    tl.SetNodeIndex(tl.Nodes[tl.Nodes.Count - 1], 0);
                }
                
                return 0;
            }
        }
        /// <summary>
        /// Kijelölt listaelemet menti a Törölt linkek (delete) listára
        /// </summary>
        /// <param name="tl"></param>
        public void DeleteNodes(TreeList tl)
        {
            Main main = (Main)Application.OpenForms["Main"];
            // Rows already in treeList3 are removed outright, with no copy kept.
            if (tl == main.treeList3)//poz = treeList3
            {
                tl.DeleteSelectedNodes();
            }
            else
            {
                for (int i = 0; i <= tl.Selection.Count - 1; i++)
                {
                    string[] strings = new string[3];
                    TreeListColumn column = tl.Columns["Link"];

                    strings[0] = tl.Selection[i].GetValue(column).ToString();
                    try
                    {
                        column = tl.Columns["note"];
                        strings[2] = tl.Selection[i].GetValue(column).ToString();
                    }
                    catch
                    {
                        strings[2] = null;
                    }
                    
                    strings[1] = DateTime.Now.ToString();

                    main.treeList3.BeginUnboundLoad();
                    // Each copy gets four cells (link, 0 percent, the deletion time, the note) and
                    // image 5, and is then moved to the top. If several rows are selected, the
                    // last one handled ends up first in treeList3.
                    main.treeList3.AppendNode(new object[] { strings[0], 0, strings[1], strings[2] }, -1, 5, 5, -1);
                    main.treeList3.SetNodeIndex(main.treeList3.Nodes[main.treeList3.Nodes.Count - 1], 0);
                    main.treeList3.EndUnboundLoad();
                }
                // The source rows are removed only after all of them have been copied, because
                // removing them earlier would empty the Selection collection the loop walks.
                tl.DeleteSelectedNodes();
            }
            

        }

        /// <summary>
        /// A node-statisztikának megfelelően a megadott listaelemeket eltárolja ebben a formatumban: 0:link,1:sebesseg,2:meret,3:letoltottmeret,4:dekodolt link,5:hatralevo ido
        /// Majd az index alapján kigyűjti a listából a megadott indexű node-ot, és ezzel tölti fel a node egyes mezőit (a download status változásak miatt)
        /// </summary>
        /// <param name="tl"></param>
        /// <param name="data"></param>
        /// <param name="percent"></param>
        /// <param name="findbydecrypted">true értéke azt fejezi ki, hogy a dekódolt link alapján kell megtalálni a listaelemet</param>
        public void ChangeNodeValues(TreeList tl, string[] data, int percent, bool findbydecrypted)
        {
            //ali node-ot kell kikeresni, akiben ez a link van
            int index = -1;

            // A lookup by decrypted link uses data[4]; otherwise data[0] is matched against
            // "Link". No check follows for a missing row, so the row must already exist or the
            // writes below fail.
            if (!findbydecrypted)
            {
                index = tl.Nodes.IndexOf(tl.FindNodeByFieldValue("Link", data[0]));
            }
            else
            {
                index = tl.Nodes.IndexOf(tl.FindNodeByFieldValue("decryptedlink", data[4]));
            }

            TreeListColumn pc = tl.Columns["%"];
            TreeListColumn sp = tl.Columns["speed"];
            TreeListColumn fs = tl.Columns["fullsize"];
            TreeListColumn dws = tl.Columns["downloadedsize"];
            TreeListColumn ltl = tl.Columns["decryptedlink"];
            TreeListColumn eta = tl.Columns["etatime"];

            // Each cell is set twice, first through the indexer and then through SetValue, both
            // with the same value.
            tl.Nodes[index][pc] = percent;
            tl.Nodes[index].SetValue(pc, percent);
            tl.Nodes[index][sp] = data[1];
            tl.Nodes[index].SetValue(sp, data[1]);
            tl.Nodes[index][fs] = data[2];
            tl.Nodes[index].SetValue(fs, data[2]);
            tl.Nodes[index][dws] = data[3];
            tl.Nodes[index].SetValue(dws, data[3]);
            //ha először lett meghatározva a dekódolt link, akkor nem regisztrálhatja újra
            if(!findbydecrypted)
            {
                tl.Nodes[index][ltl] = data[4];
                tl.Nodes[index].SetValue(ltl, data[4]);
            }
            // The remaining time in data[5] is written in both lookup modes.
            tl.Nodes[index][eta] = data[5];
            tl.Nodes[index].SetValue(eta, data[5]);
        }
        /// <summary>
        /// Has the same signature as CreateNodes, so it can be queued with Control.BeginInvoke onto
        /// the thread that owns the target list.
        /// </summary>
        private delegate int DelegateCreateNds(TreeList tl, string[] data, int percent, int imageindex, bool totop);
        /// <summary>
        /// Has the same signature as DeleteDL, for queuing the removal of a treeList1 row.
        /// </summary>
        private delegate void DelegateDeleteDL(TreeListNode node);
        /// <summary>
        /// Sikeresen befejezett letöltés során a node-ok áthelyezése a listák között
        /// </summary>
        /// <param name="data"></param>
        public void DownloadEnded(string data)
        {
            Main main = (Main)Application.OpenForms["Main"];
            int index = -1;
            TreeListColumn column;
            string[] strings = new string[9];

            // The lock on treeList1 makes the read of the row wait for any other DownloadEnded or
            // DeadLink call that holds the same lock. The changes to the list happen later, in the
            // queued calls.
            lock (main.treeList1)
            {
                // The finished download is matched by its decrypted link. If no row matches,
                // nothing is moved and no counter changes.
                index = main.treeList1.Nodes.IndexOf(main.treeList1.FindNodeByFieldValue("decryptedlink", data));
                //csak ha létezik
                if (index != -1)
                {
                    column = main.treeList1.Columns["Link"];
                    strings[0] = main.treeList1.Nodes[index].GetValue(column).ToString();

                    try
                    {
                        column = main.treeList1.Columns["fullsize"];
                        strings[1] = main.treeList1.Nodes[index].GetValue(column).ToString();
                    }
                    catch
                    {
                        // A row with no readable size is recorded as "0 KB" rather than null.
                        strings[1] = "0 KB";
                    }

                    strings[2] = DateTime.Now.ToString();
                    try
                    {
                        column = main.treeList1.Columns["note"];
                        strings[3] = main.treeList1.Nodes[index].GetValue(column).ToString();
                    }
                    catch
                    {
                        strings[3] = null;
                    }
                    

                    column = main.treeList1.Columns["downloadtarget"];
                    strings[4] = main.treeList1.Nodes[index].GetValue(column).ToString();

                    // Slots 5 to 8 are cleared so that the finished entry has only link, size,
                    // time, note and target.
                    for (int a = 5;a<=8;a++) 
                    { 
                        strings[a] = null; 
                    }

                    // Queues the copy to treeList2 with percent 0 and image 3, moved to the top.
                    // It runs later on treeList2's thread, after this method has returned.
                    main.treeList2.BeginInvoke(new DelegateCreateNds(this.CreateNodes), main.treeList2, strings, 0, 3, true);

                    //listaelem törlése
                    main.treeList1.BeginInvoke(new DelegateDeleteDL(this.DeleteDL), main.treeList1.Nodes[index]);
                }
            }
            
        }
        
        /// <summary>
        /// Runs on treeList1's thread through BeginInvoke. After the row is removed it refreshes
        /// the form's stats, frees one concurrent-download slot, and then asks main.StartQuery()
        /// whether the finish routine should run.
        /// </summary>
        private void DeleteDL(TreeListNode node)
        {
            Main main = (Main)Application.OpenForms["Main"];

            object lockObj = new object();

            lock (lockObj)
            {
                main.treeList1.Nodes.Remove(node);
                
                main.RefreshStats();
                main.CurrentSimDownL--;
            }
            if (main.StartQuery())
            {
                main.AfterAllDownloadFinished();
            }
                      
        }
        
        /// <summary>
        /// Link halottá nyilvánítása, és listába helyezni
        /// </summary>
        /// <param name="link"></param>
        public void DeadLink(string link)
        {
            Main main = (Main)Application.OpenForms["Main"];
            int index = -1;
            TreeListColumn column;
            string[] strings = new string[9];
            lock (main.treeList1)
            {
                // Unlike DownloadEnded, the dead link is matched on the "Link" column.
                index = main.treeList1.Nodes.IndexOf(main.treeList1.FindNodeByFieldValue("Link", link));
                //csak ha létezik
                if (index != -1)
                {
                    column = main.treeList1.Columns["Link"];
                    strings[0] = main.treeList1.Nodes[index].GetValue(column).ToString();

                    try
                    {
                        column = main.treeList1.Columns["fullsize"];
                        strings[1] = main.treeList1.Nodes[index].GetValue(column).ToString();
                    }
                    catch
                    {
                        strings[1] = "0 KB";
                    }

                    strings[2] = DateTime.Now.ToString();
                    // The note is replaced by a fixed text, so any note the user entered is not
                    // carried over to treeList2.
                    strings[3] = "Halott / Nem létező link";

                    column = main.treeList1.Columns["downloadtarget"];
                    strings[4] = main.treeList1.Nodes[index].GetValue(column).ToString();

                    for (int a = 5; a <= 8; a++)
                    {
                        strings[a] = null;
                    }

                    // Queued the same way as a finished download, but with image 4, so dead rows
                    // look different in treeList2.
                    main.treeList2.BeginInvoke(new DelegateCreateNds(this.CreateNodes), main.treeList2, strings, 0, 4, true);

                    //listaelem törlése
                    main.treeList1.BeginInvoke(new DelegateDeleteDL(this.DeleteDL), main.treeList1.Nodes[index]);
                }
            }
        }
        
        /// <summary>
        /// Shared by DownloadXIcon and DownloadBackToEndofList, so one delegate type serves both
        /// failure paths.
        /// </summary>
        private delegate void DelegateDownloadFailed(TreeListNode node);
        /// <summary>
        /// Sikertelen letöltés esetén a listaelemet időtúllépésnél a lista végére helyezi, egyébként hibásnak jelöli
        /// </summary>
        public void DownloadFailed(string Link) 
        {
            Main main = (Main)Application.OpenForms["Main"];
            int index = -1;

            // The failed download is matched by its decrypted link. A missing row is ignored, so
            // the slot counter is not decremented in that case.
            index = main.treeList1.Nodes.IndexOf(main.treeList1.FindNodeByFieldValue("decryptedlink", Link));

            if (index != -1)
            {
                // main.WhenTimeOut chooses between requeueing the row at the bottom with image 1
                // and leaving it in place marked with image 4.
                if (main.WhenTimeOut)
                {
                    main.treeList1.BeginInvoke(new DelegateDownloadFailed(this.DownloadBackToEndofList), main.treeList1.Nodes[index]);
                }
                else
                {
                    main.treeList1.BeginInvoke(new DelegateDownloadFailed(this.DownloadXIcon), main.treeList1.Nodes[index]);
                }
            }
            
        }
        /// <summary>
        /// Frees a concurrent-download slot, clears the speed cell and sets image 4 on the row,
        /// which stays where it is. It then makes the same StartQuery check as DeleteDL.
        /// </summary>
        private void DownloadXIcon(TreeListNode node)
        {
            Main main = (Main)Application.OpenForms["Main"];

            object lockObj = new object();

            lock (lockObj)
            {
                main.CurrentSimDownL--;
                TreeListColumn column = main.treeList1.Columns["speed"];
                node.SetValue(column, null);
                node.ImageIndex = 4;
                node.SelectImageIndex = 4;
            }
            if (main.StartQuery())
            {
                main.AfterAllDownloadFinished();
            }
        }
        /// <summary>
        /// Moves the row to the last position of treeList1, clears its speed and sets image 1, then
        /// makes the same StartQuery check as DeleteDL.
        /// </summary>
        private void DownloadBackToEndofList(TreeListNode node)
        {
            Main main = (Main)Application.OpenForms["Main"];

            object lockObj = new object();

            lock (lockObj)
            {
                main.CurrentSimDownL--;
                main.treeList1.SetNodeIndex(node, main.treeList1.Nodes.Count - 1);
                TreeListColumn column = main.treeList1.Columns["speed"];
                node.SetValue(column, null);
                node.ImageIndex = 1;
                node.SelectImageIndex = 1;
            }
            if (main.StartQuery())
            {
                main.AfterAllDownloadFinished();
            }
        }

        /// <summary>
        /// eggyel feljebb lépteti a node-okat listán
        /// </summary>
        /// <param name="tl"></param>
        public void MoveNodesUp(TreeList tl)
        {
            // The guard checks only the first selected node. If it is already at index 0 nothing
            // moves; an empty selection throws here.
            if (tl.Nodes.IndexOf(tl.Selection[0]) != 0)
            {
                tl.BeginUpdate();
                int i;
                // Each selected node moves up one place, in selection order. For example, with
                // nodes at 2 and 3 selected in that order, 2 goes to 1 and then 3 goes to 2, so
                // the pair keeps its order.
                for (int a = 0; a <= tl.Selection.Count - 1; a++)
                {
                    i = tl.Nodes.IndexOf(tl.Selection[a]);
                    tl.SetNodeIndex(tl.Selection[a], i - 1);
                }
                // BeginUpdate and EndUpdate wrap the moves so the list redraws once rather than
                // after each move.
                tl.EndUpdate();
            }

        }
        /// <summary>
        /// a kijelölt node-okat a lista tetejére helyezi
        /// </summary>
        /// <param name="tl"></param>
        public void MoveNodesTop(TreeList tl)
        {
            // Uses the same first-selected-node guard as MoveNodesUp.
            if (tl.Nodes.IndexOf(tl.Selection[0]) != 0)
            {
                tl.BeginUpdate();
                // Walks backwards and puts each node at index 0. For example, with selection A
                // then B, B goes to the top first and A is then placed above it, ending in A, B
                // order.
                for (int a = tl.Selection.Count - 1; a >= 0; a--)
                {
                    tl.SetNodeIndex(tl.Selection[a], 0);
                }
                tl.EndUpdate();
            }
        }
        /// <summary>
        /// eggyel beljebb helyezi a node-ot a listán
        /// </summary>
        /// <param name="tl"></param>
        public void MoveNodesDown(TreeList tl)
        {
            // The guard checks only the last selected node against the last index. An empty
            // selection throws here.
            if (tl.Nodes.IndexOf(tl.Selection[tl.Selection.Count - 1]) != tl.Nodes.Count - 1)
            {
                tl.BeginUpdate();
                int i;
                // Walks backwards so that a lower node moves down before the one above it. For
                // example, with nodes at 4 and 5 selected in that order, 5 goes to 6 and then 4
                // goes to 5.
                for (int a = tl.Selection.Count - 1; a >= 0; a--)
                {
                    i = tl.Nodes.IndexOf(tl.Selection[a]);
                    tl.SetNodeIndex(tl.Selection[a], i + 1);
                }
                tl.EndUpdate();
            }
        }
        /// <summary>
        /// a kijelölt node-okat a lista aljára helyezi
        /// </summary>
        /// <param name="tl"></param>
        public void MoveNodesBottom(TreeList tl)
        {
            if (tl.Nodes.IndexOf(tl.Selection[tl.Selection.Count - 1]) != tl.Nodes.Count - 1)
            {
                tl.BeginUpdate();
                // Walks forwards and puts each node at the last index. For example, with selection
                // A then B, A goes to the bottom and B then follows it, ending in A, B order.
                for (int a = 0; a <= tl.Selection.Count - 1; a++)
                {
                    tl.SetNodeIndex(tl.Selection[a], tl.Nodes.Count - 1);
                }
                tl.EndUpdate();
            }
        }
    }
}
