/*
 * Lets the user pick one of two kinds of stored data file, lists the files of that kind, and
 * deletes a chosen file or copies it to a USB memory stick. Choosing in the combo box sets
 * SelectFileKind and KindChangeMgt refills the list. Tapping a row stores its index in
 * FileNameCurrentNum, and the trash and USB handlers use that index to look up the name in
 * Msr.FileNameList or RepeatFileNameList. After each delete or copy the selection is reset to -1
 * and the list is rebuilt. Screen1 is created on Load and released on Closing, and
 * Msr.KeyPushEnable gates each button and selection handler.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CS02
{
	public partial class FormNo21 : Form
	{
		public FormNo21()
		{
			InitializeComponent();
		}

        private Screen1Class Screen1;
        private bool FormLoadCompleted = false;
        /// <summary>
        /// Row index of the chosen file, or -1 for none; it can index the name arrays directly
        /// because each list is filled from its array in the same order.
        /// </summary>
        private int FileNameCurrentNum = -1;
        /// <summary>
        /// Base names, without the .csv extension, of the files in the repeat folder, resized to
        /// the file count on each successful scan.
        /// </summary>
        private string[] RepeatFileNameList;
        /// <summary>
        /// Bound to comboBox2, whose SelectedIndex is compared directly with DispFileKindEnum
        /// values, so the order of these items must match that enum.
        /// </summary>
        private string[] ComboItem2 = { "空気環境", "連続" };
        /// <summary>
        /// Combo index chosen by the user; at -1, before any choice, KindChangeMgt and both button
        /// dispatches match no case and do nothing.
        /// </summary>
        private int SelectFileKind = -1;

        //==============================
        //	初期化処理
        //------------------------------
		private void FormNo21_Load(object sender, EventArgs e)
		{
            //スクリーン共通設定
            Screen1 = new Screen1Class();
            Screen1.Init("ファイルコピー/削除", this);
		}

        //=========================================
        //	表示された時
        //-----------------------------------------
		private void FormNo21_Activated(object sender, EventArgs e)
		{
			// Activated fires again whenever the form regains focus, for example after a message
			// box closes, so setup must run only once.
			if(FormLoadCompleted)
			{
				return;		//２回目以降は無視
			}

            listView1.HeaderStyle = ColumnHeaderStyle.None;

            // Binding the combo can raise SelectedIndexChanged, but FormLoadCompleted is still
            // false here, so comboBox2_SelectedIndexChanged returns early and no list is loaded
            // until the user picks a kind.
            FileKindComboInit();

			// Set only after the combo is bound, so that events raised during binding are ignored.
			FormLoadCompleted = true;
		}
		
        //=========================================
        //	フォーム終了時
        //-----------------------------------------
		private void FormNo21_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Screen1 is released here, so any handler that runs after Closing would find it null.
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
		}

        //****************************************************
        //  USB
        //****************************************************
        private void Usb_Click(object sender, EventArgs e)
        {
            //リスト消去？？？
            if(listView1.Items.Count < 1) return;

            //キータイムチェック
            if(!Msr.KeyPushEnable) return;

            //クリック音
            Screen1.KeyClickSound();

            // With no row chosen, the user is prompted and nothing is sent.
            if(FileNameCurrentNum < 0)
            {
        		FormMbox1 frmMbox1 = new FormMbox1("転送する測定ビルを選択して下さい!!");
        		frmMbox1.ShowDialog();

        		Screen1.KeyClickSound();
                return;
            }

            Application.DoEvents();

            // Dispatch on the chosen kind: index 0/1 against LAW_MSR/REPEAT_MSR decides which name
            // array and file class are used.
            switch(SelectFileKind)
            {
                case (int)DispFileKindEnum.LAW_MSR:         //空気環境
                    LawBuilSendUsbMgt();
                    break;
                case (int)DispFileKindEnum.REPEAT_MSR:         //連続
                    RepeatSendUsbMgt();
                    break;
            }

            Application.DoEvents();

            // The stored row index is cleared and the list reloaded from storage, so a deleted or
            // changed file is not shown or picked again by a stale index.
            FileNameCurrentNum = -1;	//測定ビルクリアー
            KindChangeMgt();
        }

        //****************************************************
        //  ゴミ箱（削除）
        //****************************************************
        private void Trash_Click(object sender, EventArgs e)
        {
            //リスト消去？？？
            if(listView1.Items.Count < 1) return;

            //キータイムチェック
            if(!Msr.KeyPushEnable) return;

            //クリック音
            Screen1.KeyClickSound();

            // Same guard as the USB button: without a chosen row, only a prompt is shown.
            if(FileNameCurrentNum < 0)
            {
        		FormMbox1 frmMbox1 = new FormMbox1("削除するファイルを選択して下さい!!");
        		frmMbox1.ShowDialog();

        		Screen1.KeyClickSound();
                return;
            }

            Application.DoEvents();

            switch(SelectFileKind)
            {
                case (int)DispFileKindEnum.LAW_MSR:         //空気環境
                    LawBuilDeleteMgt();
                    break;
                case (int)DispFileKindEnum.REPEAT_MSR:         //連続
                    RepeatDeleteMgt();
                    break;
            }

            Application.DoEvents();

            FileNameCurrentNum = -1; //測定ビルクリアー
            KindChangeMgt();
        }

        //************************************
        //  セレクト
        //************************************
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!FormLoadCompleted) return;

            if(listView1.Items.Count < 1) return;

            // FocusedItem can be null while the selection is changing, and then there is no row to
            // record.
            if(listView1.FocusedItem == null) return;

            //キータイムチェック
            if(!Msr.KeyPushEnable) return;

            //クリック音
            Screen1.KeyClickSound();

			// The focused row's index becomes the lookup key into the array that filled the list.
			FileNameCurrentNum = listView1.FocusedItem.Index;
		}

        //*******************************
        // 空気環境
        //*******************************
        //初期化処理
        private void LawBuilInitMgt()
        {
            	//配列初期化
            	String[] RowTemp = new String[1];
				listView1.FullRowSelect = true;
				listView1.View = View.Details;
				listView1.Items.Clear();

                LegalFileClass LegalFile = new LegalFileClass();
                bool sts = LegalFile.FileListGet();
                // If the file list cannot be read, the list view stays empty after the Clear
                // above.
                if(!sts) return;

        		// The row count comes from Msr.FileNameVol, not from the array length, so only the
        		// first FileNameVol names are shown.
        		for(int i = 0; i < Msr.FileNameVol; i++)
        		{
        		    RowTemp[0] = Msr.FileNameList[i];
        			listView1.Items.Add(new ListViewItem(RowTemp));
        		}
        }

        //****************************
        //	削除処理
        //----------------------------
        private bool LawBuilDeleteMgt()
        {
            string CheckMsg = Msr.FileNameList[FileNameCurrentNum];

        	FormMbox2 frmMbox2 = new FormMbox2(CheckMsg, "削除しますか？");
        	frmMbox2.ShowDialog();

        	Screen1.KeyClickSound();

        	int num = frmMbox2.Mbox_GetValue();
        	// A value of 1 from the confirm box ends here without deleting; any other value goes
        	// on to delete.
        	if(num == 1) return false;

            LegalFileClass LegalFile = new LegalFileClass();
            // The name is passed as listed; the repeat branch instead appends ".csv" to its stored
            // base name.
            bool sts = LegalFile.FileDelete(CheckMsg);
            if(sts)
            {
                CheckMsg = "データファイルを削除しました!!";
            }
            else
            {
                CheckMsg = "データファイルを削除できませんでした!!";
            }

        	FormMbox1 frmMbox1 = new FormMbox1(CheckMsg);
        	frmMbox1.ShowDialog();

        	Screen1.KeyClickSound();

        	return true;
        }

        //***************************************
        //	ＵＳＢＥＸＥ転送
        //***************************************
        private bool LawBuilSendUsbMgt()
        {
            string CheckMsg = Msr.FileNameList[FileNameCurrentNum];

			//測定ビル
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            LegalFileClass LegalFile = new LegalFileClass();
            int sts1 = LegalFile.FileCopyToUSB(CheckMsg);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Return codes: 2 means no USB memory, shown and returned as false; 1 means the copy
            // failed; any other value is reported as a successful transfer.
            if(sts1 == 2)
            {
                FormMbox1 frmMbox1 = new FormMbox1("USBメモリが未接続です!!");
                frmMbox1.ShowDialog();
                Screen1.KeyClickSound();
                return false;
            }

            if(sts1 == 1)
            {
            	//メッセージ 'USBメモリ操作が失敗しました!!'
                CheckMsg = "USBメモリ操作が失敗しました!!";
            }
            else
            {
            	//メッセージ 'USBメモリへデータファイルを転送しました!!'
                CheckMsg = "USBメモリへデータファイルを転送しました!!";
            }

        	FormMbox1 frmMbox2 = new FormMbox1(CheckMsg);
        	frmMbox2.ShowDialog();

        	Screen1.KeyClickSound();

        	return true;
        }

        //************************************
        //  セレクト
        //************************************
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!FormLoadCompleted) return;

            // The combo has no items before FileKindComboInit binds ComboItem2.
            if(comboBox2.Items.Count < 1) return;

            // An index of -1 is set when the combo is bound and means no kind is chosen yet.
            if(comboBox2.SelectedIndex < 0) return;

            //キータイムチェック
            if(!Msr.KeyPushEnable) return;

            //クリック音
            Screen1.KeyClickSound();

            // Changing kind makes the old row index meaningless, so it is cleared before the list
            // is rebuilt.
            SelectFileKind = comboBox2.SelectedIndex;

            FileNameCurrentNum = -1;	//測定ビルクリアー
            KindChangeMgt();
        }

        //****************************
        //	データ種選択時
        //----------------------------
        private void KindChangeMgt()
        {
            switch(SelectFileKind)
            {
                case (int)DispFileKindEnum.LAW_MSR:         //空気環境
                    LawBuilInitMgt();
                    break;
                case (int)DispFileKindEnum.REPEAT_MSR:         //連続
                    RepeatInitMgt();
                    break;
            }
        }

        //****************************
        //	コンボボックスセット
        //----------------------------
        private void FileKindComboInit()
        {
            comboBox2.Items.Clear();
            // Items are cleared before binding; the combo then takes its two items from
            // ComboItem2.
            comboBox2.DataSource = ComboItem2;		//コンボボックスのアイテムを配列へ変更
			// Binding may select the first item, so the selection and text are cleared to start
			// with no kind chosen.
			comboBox2.SelectedIndex = -1;
			comboBox2.Text = null;
            comboBox2.Refresh();
        }

        //*******************************
        // 連続
        //*******************************
        //*******************************
        //	名称取得
        //*******************************
        public bool RepeatFileListGet()
        {
            // Repeat files are read straight from this folder rather than through a file class,
            // unlike the other kind.
            string sPath = "\\Storage_Card\\IaqBLdRepeat";     //Builフォルダー
            DirectoryInfo hDirInfo = new DirectoryInfo(sPath);
            // A missing folder is created empty, so there is nothing to list and false is
            // returned.
            if(!hDirInfo.Exists)
            {
                //フォルダー作成
                hDirInfo.Create();
                Msr.BuilVol = 0;
                return false;
            }
            int Vol = hDirInfo.GetFiles("*.csv").Length;
            // With no CSV files the method returns false and RepeatFileNameList keeps its previous
            // contents, while the caller leaves the list view empty.
            if(Vol < 1) return false;

            // The array length is set to the file count, so RepeatInitMgt can loop over the whole
            // array.
            Array.Resize(ref RepeatFileNameList, Vol);
            int wkVol = 0;
            foreach(FileInfo wk in hDirInfo.GetFiles("*.csv"))
            {
            	// Only the base name is kept, so a file "abc.csv" is listed as "abc".
            	RepeatFileNameList[wkVol++] = Path.GetFileNameWithoutExtension(wk.Name);
            }
            return true;
        }

        //初期化処理
        private void RepeatInitMgt()
        {
            	//配列初期化
            	String[] RowTemp = new String[1];
				listView1.FullRowSelect = true;
				listView1.View = View.Details;
				listView1.Items.Clear();

                bool sts = RepeatFileListGet();
                if(!sts) return;

        		// Unlike the other kind, the row count here is the array length, set by
        		// RepeatFileListGet.
        		for(int i = 0; i < RepeatFileNameList.Length; i++)
        		{
        		    RowTemp[0] = RepeatFileNameList[i];
        			listView1.Items.Add(new ListViewItem(RowTemp));
        		}
        }

        //****************************
        //	削除処理
        //----------------------------
        private bool RepeatDeleteMgt()
        {
            string CheckMsg = RepeatFileNameList[FileNameCurrentNum];

        	FormMbox2 frmMbox2 = new FormMbox2(CheckMsg, "削除しますか？");
        	frmMbox2.ShowDialog();

        	Screen1.KeyClickSound();

        	int num = frmMbox2.Mbox_GetValue();
        	if(num == 1) return false;

            RepeatFileClass RepeatFile = new RepeatFileClass();
            // The extension dropped when listing is added back, so row "abc" deletes "abc.csv".
            bool sts = RepeatFile.FileDelete(CheckMsg + ".csv");
            if(sts)
            {
                CheckMsg = "データファイルを削除しました!!";
            }
            else
            {
                CheckMsg = "データファイルを削除できませんでした!!";
            }

        	FormMbox1 frmMbox1 = new FormMbox1(CheckMsg);
        	frmMbox1.ShowDialog();

        	Screen1.KeyClickSound();

        	return true;
        }

        //***************************************
        //	ＵＳＢＥＸＥ転送
        //***************************************
        private bool RepeatSendUsbMgt()
        {
            string CheckMsg = RepeatFileNameList[FileNameCurrentNum];

			//連続データ
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            RepeatFileClass RepeatFile = new RepeatFileClass();
            // Same ".csv" rebuild as delete; the return codes are read exactly as in
            // LawBuilSendUsbMgt.
            int sts1 = RepeatFile.FileCopyToUSB(CheckMsg + ".csv");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if(sts1 == 2)
            {
                FormMbox1 frmMbox1 = new FormMbox1("USBメモリが未接続です!!");
                frmMbox1.ShowDialog();
                Screen1.KeyClickSound();
                return false;
            }

            if(sts1 == 1)
            {
            	//メッセージ 'USBメモリ操作が失敗しました!!'
                CheckMsg = "USBメモリ操作が失敗しました!!";
            }
            else
            {
            	//メッセージ 'USBメモリへデータファイルを転送しました!!'
                CheckMsg = "USBメモリへデータファイルを転送しました!!";
            }

        	FormMbox1 frmMbox2 = new FormMbox1(CheckMsg);
        	frmMbox2.ShowDialog();

        	Screen1.KeyClickSound();

        	return true;
        }

//【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if(!Msr.KeyPushEnable) return;

        	//クリック音
        	Screen1.KeyClickSound();

            // Leaving the screen is refused while a USB drive is still detected.
            if(UsbDrivePresenceChk())
            {
        		FormMbox1 frmMbox2 = new FormMbox1("USBメモリを外して下さい!!");
        		frmMbox2.ShowDialog();
        		Screen1.KeyClickSound();
                return;
            }

			//メニューへ
			Form form = new FormNo2();
			// The next form is shown before this one closes; Close raises Closing, which releases
			// Screen1.
			form.Show();
			SendToBack();
			Close();
        }

//【戻るボタン】
        private void BackJump_Click(object sender, EventArgs e)
        {
            if(!Msr.KeyPushEnable) return;

        	//クリック音
        	Screen1.KeyClickSound();

            // Same USB check as the menu button, before going to FormNo19.
            if(UsbDrivePresenceChk())
            {
        		FormMbox1 frmMbox2 = new FormMbox1("USBメモリを外して下さい!!");
        		frmMbox2.ShowDialog();
        		Screen1.KeyClickSound();
                return;
            }

			//管理者モードへ
			Form form = new FormNo19();
			// As with the menu button, the target form opens first and this form is then sent back
			// and closed.
			form.Show();
			SendToBack();
			Close();
        }

        //************************************
        //	ＵＳＢ状態チェック
        //************************************
        private bool UsbDrivePresenceChk()
        {
            // Pending window messages are processed first so the screen is up to date before the
            // drive check runs.
            Application.DoEvents();
            BuilInfoFileClass BuilInfoFile = new BuilInfoFileClass();
            bool sts = BuilInfoFile.UsbDrivePresenceChk();
            return sts;
        }
	}
}
