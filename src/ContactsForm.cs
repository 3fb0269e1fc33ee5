/*
 * Shows the current user's contacts as a two-level tree of groups and contacts, and lets the user
 * add, rename, delete and move them from a context menu and from a main menu whose items share the
 * same click handlers. LoadContacts rebuilds the whole tree from Program.CurrentUser after every
 * change, so nodes are never edited in place. A node's kind is read from its ImageIndex: 2 means a
 * group, whose Tag is the int group id, and 0 or 1 means a contact, whose Tag is the string
 * "contactId;userId". Renames and moves open one of three overlay panels. While a panel is up, the
 * tree and the main menu are disabled so the selected node stays the one the panel acts on, and
 * each confirm or cancel button enables them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using talnetra.Cynevik.Services.InteractionService;

namespace talnetra
{
    public class ContactsForm : Form
    {
        MainMenu mainMenu1;
        private MenuItem mnuMenu;
        /// <summary>
        /// Hosts every group and contact node and uses contextMenu1 as its context menu. The popup
        /// and click handlers all act on its SelectedNode.
        /// </summary>
        private TreeView treeView1;
        private Panel panel1;
        private ImageList imageList1;
        private ContextMenu contextMenu1;
        private MenuItem mnuContactInfo;
        private MenuItem mnuContactEdit;
        private MenuItem mnuContactDelete;
        private MenuItem mnuContactMove;
        private MenuItem menuItem4;
        private MenuItem mnuGroupDelete;
        private MenuItem mnuGroupAdd;
        private MenuItem mnuGroupEdit;
        private MenuItem mnuSep1;
        private MenuItem mnuAddGroup;
        private MenuItem mnuGroupEdit2;
        private MenuItem mnuGroupDelete2;
        private MenuItem mnuContactMove2;
        private MenuItem mnuAddContact;
        private MenuItem mnuContactEdit2;
        private MenuItem mnuContactDelete2;
        private Panel panelAddGroup;
        private Button button1;
        private TextBox txtGroupName;
        private Label label1;
        private Button button2;
        private MenuItem mnuPossibility;
        private MenuItem mnuCreateInvoice;
        private MenuItem mnuCreateTransfer;
        private MenuItem mnuPossibility2;
        private MenuItem mnuCreateInvoice2;
        private MenuItem mnuCreateTransfer2;
        private MenuItem mnuSep2;
        private MenuItem mnuContactInfo2;
        private MenuItem mnuClose;
        private Panel panelChangeGroup;
        private Button button3;
        private Button ChangeGroupButton;
        private Label label2;
        private ComboBox cmbxGroups;
        private Panel panelChangeName;
        private Button btnChangeNameCancel;
        private Button btnChangeName;
        private TextBox txtChangeName;
        private Label label3;

        /// <summary>
        /// Picks what button1_Click does. False calls AddNewGroup and true calls RenameGroup, and
        /// it starts in add mode.
        /// </summary>
        private bool IsGroupEdit = false;

        /// <summary>
        /// InitializeComponent fills imageList1 so its indices 0, 1 and 2 match the icons
        /// LoadContacts assigns, and wires every handler. It adds the three hidden panels to
        /// Controls before treeView1 so they sit in front of it when shown. The sample nodes it
        /// creates are removed by the first LoadContacts.
        /// </summary>
        public ContactsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the tree when the form loads. The cursor reset repeats the one at the end of
        /// LoadContacts.
        /// </summary>
        private void ContactsForm_Load(object sender, EventArgs e)
        {
            this.LoadContacts();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds one root node per group in the order returned, then scans the full contact array
        /// for each group, so the cost is groups × contacts. A contact whose ContactGroupId matches
        /// no returned group is not shown. For example, group 3 holding contact 15 of user 1002
        /// gives a root with Tag 3 and a child with Tag "15;1002".
        /// </summary>
        private void LoadContacts()
        {
            Cursor.Current = Cursors.WaitCursor;
            ContactGroup[] _groups = Program.CurrentUser.GetGroups();
            Contact[] _contacts = Program.CurrentUser.GetContacts(null);

            // BeginUpdate holds off repainting until EndUpdate, so the clear and the rebuild draw
            // once.
            treeView1.BeginUpdate();
            treeView1.Nodes.Clear();

            for (int i = 0; i < _groups.Length; i++)
            {
                TreeNode _groupNode = treeView1.Nodes.Add(_groups[i].Title);
                _groupNode.Tag = _groups[i].ContactGroupId;
                // Image 2 is what marks this node as a group. Both popup handlers and
                // mnuAddContact_Click branch on it, so the image order in imageList1 is part of
                // the logic.
                _groupNode.SelectedImageIndex = 2;
                _groupNode.ImageIndex = 2;

                for (int j = 0; j < _contacts.Length; j++)
                {
                    if (_contacts[j].ContactGroupId == _groups[i].ContactGroupId)
                    {
                        TreeNode _contactNode = _groupNode.Nodes.Add(_contacts[j].Title);
                        _contactNode.Tag = _contacts[j].ContactId + ";" + _contacts[j].UserId;
                        // Online contacts get image 0 and offline ones image 1. Every handler
                        // treats both values as a contact.
                        if (_contacts[j].IsOnline)
                        {
                            _contactNode.SelectedImageIndex = 0;
                            _contactNode.ImageIndex = 0;
                        }
                        else
                        {
                            _contactNode.SelectedImageIndex = 1;
                            _contactNode.ImageIndex = 1;
                        }

                    }
                }
            }

            treeView1.EndUpdate();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Redraws the 24-pixel header on every paint. It tiles the caption texture over the clip
        /// area, then draws the 16×16 group icon at (4,4) with a color key so pixels of the keyed
        /// color are skipped. Last it draws bold white text at x = 25, centred vertically: a
        /// measured height of 16 gives y = (24 − 16) / 2 = 4.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Brush brushTexture = new TextureBrush(talnetra.Properties.Resources.bg_caption);
            e.Graphics.FillRectangle(brushTexture, e.ClipRectangle);
            // The brush, image attributes and font are created on each paint and disposed right
            // after use in the same handler.
            brushTexture.Dispose();

            System.Drawing.Imaging.ImageAttributes _imgAttr = new System.Drawing.Imaging.ImageAttributes();
            _imgAttr.SetColorKey(Color.FromArgb(0xffffff), Color.FromArgb(0xffffff));
            e.Graphics.DrawImage(talnetra.Properties.Resources.group_16, new Rectangle(4, 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel, _imgAttr);
            _imgAttr.Dispose();

            String _text = "Мои контакты";
            Font _font = new Font("Tahoma", 10f, FontStyle.Bold);
            SizeF _stringSize = e.Graphics.MeasureString(_text, _font);

            e.Graphics.DrawString(_text, _font, Brushes.White, 25f, (24f - _stringSize.Height) / 2f);
            _font.Dispose();

        }

        /// <summary>
        /// Runs each time the context menu opens. It first enables all seven selection-dependent
        /// items, then turns some off by node kind. A group disables the contact items, and a group
        /// whose Tag is 0 also loses edit and delete. A contact disables the group items, and no
        /// selection disables all seven. mnuGroupAdd is never touched, so it stays available. The
        /// enabled states are what keep the click handlers below from running without a suitable
        /// SelectedNode.
        /// </summary>
        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                mnuContactDelete.Enabled = true;
                mnuContactEdit.Enabled = true;
                mnuContactInfo.Enabled = true;
                mnuContactMove.Enabled = true;
                mnuGroupDelete.Enabled = true;
                mnuGroupEdit.Enabled = true;
                mnuPossibility.Enabled = true;
                switch (treeView1.SelectedNode.ImageIndex)
                {
                    case 2:
                        mnuContactDelete.Enabled = false;
                        mnuContactEdit.Enabled = false;
                        mnuContactInfo.Enabled = false;
                        mnuContactMove.Enabled = false;
                        mnuPossibility.Enabled = false;
                        // The int cast holds because image 2 nodes are groups, whose Tag
                        // LoadContacts sets to the int group id.
                        if (((int)treeView1.SelectedNode.Tag) == 0)
                        {
                            mnuGroupDelete.Enabled = false;
                            mnuGroupEdit.Enabled = false;
                        }

                        break;
                    case 0:
                    case 1:
                        mnuGroupEdit.Enabled = false;
                        mnuGroupDelete.Enabled = false;

                        break;
                    default:
                        break;
                }
            }
            else
            {
                mnuContactDelete.Enabled = false;
                mnuContactEdit.Enabled = false;
                mnuContactInfo.Enabled = false;
                mnuContactMove.Enabled = false;
                mnuGroupDelete.Enabled = false;
                mnuGroupEdit.Enabled = false;
                mnuPossibility.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the same rules as contextMenu1_Popup to the main menu's copies of the items, so
        /// a change to one must be made in both. mnuAddContact and mnuAddGroup are never disabled
        /// here.
        /// </summary>
        private void mnuMenu_Popup(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                mnuContactDelete2.Enabled = true;
                mnuContactEdit2.Enabled = true;
                mnuContactInfo2.Enabled = true;
                mnuContactMove2.Enabled = true;
                mnuGroupDelete2.Enabled = true;
                mnuGroupEdit2.Enabled = true;
                mnuPossibility2.Enabled = true;

                switch (treeView1.SelectedNode.ImageIndex)
                {
                    case 2:
                        mnuContactDelete2.Enabled = false;
                        mnuContactEdit2.Enabled = false;
                        mnuContactInfo2.Enabled = false;
                        mnuContactMove2.Enabled = false;
                        mnuPossibility2.Enabled = false;
                        if (((int)treeView1.SelectedNode.Tag) == 0)
                        {
                            mnuGroupDelete2.Enabled = false;
                            mnuGroupEdit2.Enabled = false;
                        }

                        break;
                    case 0:
                    case 1:
                        mnuGroupDelete2.Enabled = false;
                        mnuGroupEdit2.Enabled = false;

                        break;
                    default:
                        break;
                }
            }
            else
            {
                mnuContactDelete2.Enabled = false;
                mnuContactEdit2.Enabled = false;
                mnuContactInfo2.Enabled = false;
                mnuContactMove2.Enabled = false;
                mnuGroupDelete2.Enabled = false;
                mnuGroupEdit2.Enabled = false;
                mnuPossibility2.Enabled = false;
            }
        }

        /// <summary>
        /// Puts the shared group panel in add mode. Clearing the text leaves button1 disabled,
        /// through txtGroupName_TextChanged, until a name is typed.
        /// </summary>
        private void mnuGroupAdd_Click(object sender, EventArgs e)
        {
            treeView1.Enabled = false;
            this.IsGroupEdit = false;
            this.label1.Text = "Введите название группы";
            this.button1.Text = "Добавить";
            this.txtGroupName.Text = String.Empty;
            this.panelAddGroup.Visible = true;
            mnuMenu.Enabled = false;
            txtGroupName.Focus();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // IsGroupEdit decides whether the shared panel adds or renames. Only mnuGroupAdd_Click
            // and mnuGroupEdit_Click set it, and each does so before showing the panel.
            if (!IsGroupEdit)
            {
                Program.CurrentUser.AddNewGroup(this.txtGroupName.Text);
            }
            else
            {
                // The tree was disabled when the panel opened, so SelectedNode is still the group
                // chosen in mnuGroupEdit_Click.
                Program.CurrentUser.RenameGroup((int)this.treeView1.SelectedNode.Tag, txtGroupName.Text);
            }

            // The reload and the re-enabling run for both add and rename, after the CurrentUser
            // call has returned.
            this.LoadContacts();
            txtGroupName.Text = String.Empty;
            this.panelAddGroup.Visible = false;
            mnuMenu.Enabled = true;
            treeView1.Enabled = true;
        }

        /// <summary>
        /// Cancel sends nothing. Clearing the text disables button1 again, ready for the next time
        /// the panel opens.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            txtGroupName.Text = String.Empty;
            this.panelAddGroup.Visible = false;
            mnuMenu.Enabled = true;
            treeView1.Enabled = true;
        }

        /// <summary>
        /// Only an empty name is rejected, so a name of spaces enables the button.
        /// </summary>
        private void txtGroupName_TextChanged(object sender, EventArgs e)
        {
            this.button1.Enabled = !String.IsNullOrEmpty(this.txtGroupName.Text);
        }

        /// <summary>
        /// Puts the shared panel in rename mode, pre-filled with the group's current title. The
        /// text change enables button1 at once.
        /// </summary>
        private void mnuGroupEdit_Click(object sender, EventArgs e)
        {
            mnuMenu.Enabled = false;
            treeView1.Enabled = false;
            IsGroupEdit = true;
            this.label1.Text = "Введите новое название";
            this.txtGroupName.Text = treeView1.SelectedNode.Text;
            this.button1.Text = "Сохранить";
            this.panelAddGroup.Visible = true;
            mnuMenu.Enabled = false;
            txtGroupName.Focus();
        }

        /// <summary>
        /// The confirmation defaults to No (Button2). Only Yes deletes the group by its int Tag and
        /// reloads. The re-enable lines run either way.
        /// </summary>
        private void mnuGroupDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите удалить группу \"" + treeView1.SelectedNode.Text + "'", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Program.CurrentUser.DeleteGroup((int)this.treeView1.SelectedNode.Tag);
                this.LoadContacts();
            }
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        private void mnuContactMove_Click(object sender, EventArgs e)
        {
            // The combo box lists every group, including the one the contact is already in.
            treeView1.Enabled = false;
            mnuMenu.Enabled = false;
            this.cmbxGroups.DataSource = null;
            // Clearing first forces the combo box to rebind. Binding straight to the root nodes
            // lists only groups, and ValueMember "Tag" makes SelectedValue the int group id that
            // ChangeGroupButton_Click casts.
            this.cmbxGroups.DataSource = treeView1.Nodes;
            this.cmbxGroups.DisplayMember = "Text";
            this.cmbxGroups.ValueMember = "Tag";
            this.panelChangeGroup.Visible = true;
            this.cmbxGroups.Focus();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.panelChangeGroup.Visible = false;
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        /// <summary>
        /// Takes the part of the contact Tag before ';' as the contact id, so "15;1002" gives 15.
        /// It moves that contact to the int group id held in the combo box's SelectedValue, then
        /// rebuilds the tree.
        /// </summary>
        private void ChangeGroupButton_Click(object sender, EventArgs e)
        {

            Program.CurrentUser.ChangeGroup(int.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[0]), (int)this.cmbxGroups.SelectedValue);
            this.LoadContacts();
            this.panelChangeGroup.Visible = false;
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        /// <summary>
        /// Picks the group for the new contact from the selection. A contact uses its parent
        /// group's Tag, a group uses its own Tag, and with no selection the id stays 0.
        /// </summary>
        private void mnuAddContact_Click(object sender, EventArgs e)
        {
            int _groupId = 0;

            if (treeView1.SelectedNode != null)
            {
                switch (treeView1.SelectedNode.ImageIndex)
                {
                    case 0:
                    case 1:
                        _groupId = (int)this.treeView1.SelectedNode.Parent.Tag;
                        break;
                    case 2:
                        _groupId = (int)this.treeView1.SelectedNode.Tag;
                        break;
                    default:
                        break;
                }
            }

            // SearchForm.FindUser returns a long. Only values above 1 lead to AddContact and a
            // reload; any other value leaves the list unchanged.
            long userid = SearchForm.FindUser();
            if (userid > 1)
            {
                Program.CurrentUser.AddContact(userid, _groupId);
                this.LoadContacts();
            }
        }

        /// <summary>
        /// Opens the rename panel pre-filled with the contact's current title, which also enables
        /// btnChangeName through txtChangeName_TextChanged.
        /// </summary>
        private void mnuContactEdit_Click(object sender, EventArgs e)
        {
            treeView1.Enabled = false;
            mnuMenu.Enabled = false;
            this.txtChangeName.Text = treeView1.SelectedNode.Text;
            this.panelChangeName.Visible = true;

        }

        private void btnChangeNameCancel_Click(object sender, EventArgs e)
        {
            this.panelChangeName.Visible = false;
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        private void btnChangeName_Click(object sender, EventArgs e)
        {
            // Renames by the contact id, the part of the Tag before ';', then rebuilds the tree so
            // the new title shows.
            Program.CurrentUser.EditContact(int.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[0]), this.txtChangeName.Text);
            this.LoadContacts();
            this.panelChangeName.Visible = false;
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        private void txtChangeName_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the group panel: only an empty name keeps the button disabled.
            this.btnChangeName.Enabled = !String.IsNullOrEmpty(this.txtChangeName.Text);
        }

        /// <summary>
        /// Works like group deletion, but passes the contact id parsed from the first part of the
        /// Tag.
        /// </summary>
        private void mnuContactDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите удалить контакт \"" + treeView1.SelectedNode.Text + "'", "Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Program.CurrentUser.DeleteContact(int.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[0]));
                this.LoadContacts();
            }
            treeView1.Enabled = true;
            mnuMenu.Enabled = true;
        }

        private void mnuCreateInvoice_Click(object sender, EventArgs e)
        {
            // The dialogs below take the part of the Tag after ';' as a long user id, so "15;1002"
            // gives 1002. Each runs modally and is disposed by using when it closes.
            using (CreateInvoiceForm _form = new CreateInvoiceForm(long.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[1])))
            {
                _form.ShowDialog();
            }
        }

        private void mnuContactInfo_Click(object sender, EventArgs e)
        {
            using (UserInfoForm _form = new UserInfoForm(long.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[1]), true))
            {
                _form.ShowDialog();
            }
        }

        private void mnuCreateTransfer_Click(object sender, EventArgs e)
        {
            using (CreateTransferForm _form = new CreateTransferForm(long.Parse(this.treeView1.SelectedNode.Tag.ToString().Split(';')[1])))
            {
                _form.ShowDialog();
            }
        }

        /// <summary>
        /// Closes the form, which leads to Dispose below.
        /// </summary>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned by InitializeComponent, so only base.Dispose does any
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Kept for the designer pattern; Dispose checks it for null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node0");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node2");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node1");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuContactInfo2 = new System.Windows.Forms.MenuItem();
            this.mnuSep2 = new System.Windows.Forms.MenuItem();
            this.mnuAddContact = new System.Windows.Forms.MenuItem();
            this.mnuContactEdit2 = new System.Windows.Forms.MenuItem();
            this.mnuContactDelete2 = new System.Windows.Forms.MenuItem();
            this.mnuContactMove2 = new System.Windows.Forms.MenuItem();
            this.mnuPossibility2 = new System.Windows.Forms.MenuItem();
            this.mnuCreateInvoice2 = new System.Windows.Forms.MenuItem();
            this.mnuCreateTransfer2 = new System.Windows.Forms.MenuItem();
            this.mnuSep1 = new System.Windows.Forms.MenuItem();
            this.mnuAddGroup = new System.Windows.Forms.MenuItem();
            this.mnuGroupEdit2 = new System.Windows.Forms.MenuItem();
            this.mnuGroupDelete2 = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuContactInfo = new System.Windows.Forms.MenuItem();
            this.mnuContactEdit = new System.Windows.Forms.MenuItem();
            this.mnuContactDelete = new System.Windows.Forms.MenuItem();
            this.mnuContactMove = new System.Windows.Forms.MenuItem();
            this.mnuPossibility = new System.Windows.Forms.MenuItem();
            this.mnuCreateInvoice = new System.Windows.Forms.MenuItem();
            this.mnuCreateTransfer = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuGroupAdd = new System.Windows.Forms.MenuItem();
            this.mnuGroupEdit = new System.Windows.Forms.MenuItem();
            this.mnuGroupDelete = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelAddGroup = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelChangeGroup = new System.Windows.Forms.Panel();
            this.cmbxGroups = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ChangeGroupButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panelChangeName = new System.Windows.Forms.Panel();
            this.btnChangeNameCancel = new System.Windows.Forms.Button();
            this.btnChangeName = new System.Windows.Forms.Button();
            this.txtChangeName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelAddGroup.SuspendLayout();
            this.panelChangeGroup.SuspendLayout();
            this.panelChangeName.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            this.mainMenu1.MenuItems.Add(this.mnuClose);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuContactInfo2);
            this.mnuMenu.MenuItems.Add(this.mnuSep2);
            this.mnuMenu.MenuItems.Add(this.mnuAddContact);
            this.mnuMenu.MenuItems.Add(this.mnuContactEdit2);
            this.mnuMenu.MenuItems.Add(this.mnuContactDelete2);
            this.mnuMenu.MenuItems.Add(this.mnuContactMove2);
            this.mnuMenu.MenuItems.Add(this.mnuPossibility2);
            this.mnuMenu.MenuItems.Add(this.mnuSep1);
            this.mnuMenu.MenuItems.Add(this.mnuAddGroup);
            this.mnuMenu.MenuItems.Add(this.mnuGroupEdit2);
            this.mnuMenu.MenuItems.Add(this.mnuGroupDelete2);
            this.mnuMenu.Text = "Меню";
            this.mnuMenu.Popup += new System.EventHandler(this.mnuMenu_Popup);
            // 
            // mnuContactInfo2
            // 
            this.mnuContactInfo2.Text = "Информация о контакте";
            this.mnuContactInfo2.Click += new System.EventHandler(this.mnuContactInfo_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Text = "-";
            // 
            // mnuAddContact
            // 
            this.mnuAddContact.Text = "Добавить контакт";
            this.mnuAddContact.Click += new System.EventHandler(this.mnuAddContact_Click);
            // 
            // mnuContactEdit2
            // 
            this.mnuContactEdit2.Text = "Редактировать контакт";
            this.mnuContactEdit2.Click += new System.EventHandler(this.mnuContactEdit_Click);
            // 
            // mnuContactDelete2
            // 
            this.mnuContactDelete2.Text = "Удалить контакт";
            this.mnuContactDelete2.Click += new System.EventHandler(this.mnuContactDelete_Click);
            // 
            // mnuContactMove2
            // 
            this.mnuContactMove2.Text = "Переместить в другую группу";
            this.mnuContactMove2.Click += new System.EventHandler(this.mnuContactMove_Click);
            // 
            // mnuPossibility2
            // 
            this.mnuPossibility2.MenuItems.Add(this.mnuCreateInvoice2);
            this.mnuPossibility2.MenuItems.Add(this.mnuCreateTransfer2);
            this.mnuPossibility2.Text = "Возможности";
            // 
            // mnuCreateInvoice2
            // 
            this.mnuCreateInvoice2.Text = "Выписать счет";
            this.mnuCreateInvoice2.Click += new System.EventHandler(this.mnuCreateInvoice_Click);
            // 
            // mnuCreateTransfer2
            // 
            this.mnuCreateTransfer2.Text = "Сделать перевод";
            this.mnuCreateTransfer2.Click += new System.EventHandler(this.mnuCreateTransfer_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Text = "-";
            // 
            // mnuAddGroup
            // 
            this.mnuAddGroup.Text = "Добавить группу";
            this.mnuAddGroup.Click += new System.EventHandler(this.mnuGroupAdd_Click);
            // 
            // mnuGroupEdit2
            // 
            this.mnuGroupEdit2.Text = "Редактировать группу";
            this.mnuGroupEdit2.Click += new System.EventHandler(this.mnuGroupEdit_Click);
            // 
            // mnuGroupDelete2
            // 
            this.mnuGroupDelete2.Text = "Удалить группу";
            this.mnuGroupDelete2.Click += new System.EventHandler(this.mnuGroupDelete_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Text = "Закрыть";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // treeView1
            // 
            this.treeView1.ContextMenu = this.contextMenu1;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(3, 30);
            this.treeView1.Name = "treeView1";
            treeNode1.ImageIndex = 2;
            treeNode2.ImageIndex = 1;
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Node2";
            treeNode1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            treeNode1.SelectedImageIndex = 2;
            treeNode1.Text = "Node0";
            treeNode3.ImageIndex = 2;
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Text = "Node1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode3});
            this.treeView1.SelectedImageIndex = 1;
            this.treeView1.ShowLines = false;
            this.treeView1.Size = new System.Drawing.Size(234, 235);
            this.treeView1.TabIndex = 0;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.mnuContactInfo);
            this.contextMenu1.MenuItems.Add(this.mnuContactEdit);
            this.contextMenu1.MenuItems.Add(this.mnuContactDelete);
            this.contextMenu1.MenuItems.Add(this.mnuContactMove);
            this.contextMenu1.MenuItems.Add(this.mnuPossibility);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            this.contextMenu1.MenuItems.Add(this.mnuGroupAdd);
            this.contextMenu1.MenuItems.Add(this.mnuGroupEdit);
            this.contextMenu1.MenuItems.Add(this.mnuGroupDelete);
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // mnuContactInfo
            // 
            this.mnuContactInfo.Text = "Информация о контакте";
            this.mnuContactInfo.Click += new System.EventHandler(this.mnuContactInfo_Click);
            // 
            // mnuContactEdit
            // 
            this.mnuContactEdit.Text = "Редактировать контакт";
            this.mnuContactEdit.Click += new System.EventHandler(this.mnuContactEdit_Click);
            // 
            // mnuContactDelete
            // 
            this.mnuContactDelete.Text = "Удалить контакт";
            this.mnuContactDelete.Click += new System.EventHandler(this.mnuContactDelete_Click);
            // 
            // mnuContactMove
            // 
            this.mnuContactMove.Text = "Переместить в другую группу";
            this.mnuContactMove.Click += new System.EventHandler(this.mnuContactMove_Click);
            // 
            // mnuPossibility
            // 
            this.mnuPossibility.MenuItems.Add(this.mnuCreateInvoice);
            this.mnuPossibility.MenuItems.Add(this.mnuCreateTransfer);
            this.mnuPossibility.Text = "Возможности";
            // 
            // mnuCreateInvoice
            // 
            this.mnuCreateInvoice.Text = "Выписать счет";
            this.mnuCreateInvoice.Click += new System.EventHandler(this.mnuCreateInvoice_Click);
            // 
            // mnuCreateTransfer
            // 
            this.mnuCreateTransfer.Text = "Сделать перевод";
            this.mnuCreateTransfer.Click += new System.EventHandler(this.mnuCreateTransfer_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mnuGroupAdd
            // 
            this.mnuGroupAdd.Text = "Добавить группу";
            this.mnuGroupAdd.Click += new System.EventHandler(this.mnuGroupAdd_Click);
            // 
            // mnuGroupEdit
            // 
            this.mnuGroupEdit.Text = "Редактировать группу";
            this.mnuGroupEdit.Click += new System.EventHandler(this.mnuGroupEdit_Click);
            // 
            // mnuGroupDelete
            // 
            this.mnuGroupDelete.Text = "Удалить группу";
            this.mnuGroupDelete.Click += new System.EventHandler(this.mnuGroupDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 24);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panelAddGroup
            // 
            this.panelAddGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelAddGroup.Controls.Add(this.button2);
            this.panelAddGroup.Controls.Add(this.button1);
            this.panelAddGroup.Controls.Add(this.txtGroupName);
            this.panelAddGroup.Controls.Add(this.label1);
            this.panelAddGroup.Location = new System.Drawing.Point(23, 109);
            this.panelAddGroup.Name = "GroupAddPanel";
            this.panelAddGroup.Size = new System.Drawing.Size(188, 82);
            this.panelAddGroup.Visible = false;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(113, 55);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 3;
            this.button2.Text = "Отменить";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(35, 55);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 2;
            this.button1.Text = "Добавить";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(4, 28);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(181, 21);
            this.txtGroupName.TabIndex = 1;
            this.txtGroupName.TextChanged += new System.EventHandler(this.txtGroupName_TextChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.Text = "Введите название группы";
            // 
            // panelChangeGroup
            // 
            this.panelChangeGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelChangeGroup.Controls.Add(this.cmbxGroups);
            this.panelChangeGroup.Controls.Add(this.button3);
            this.panelChangeGroup.Controls.Add(this.ChangeGroupButton);
            this.panelChangeGroup.Controls.Add(this.label2);
            this.panelChangeGroup.Location = new System.Drawing.Point(23, 107);
            this.panelChangeGroup.Name = "ChangeGroupPanel";
            this.panelChangeGroup.Size = new System.Drawing.Size(188, 82);
            this.panelChangeGroup.Visible = false;
            // 
            // cmbxGroups
            // 
            this.cmbxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxGroups.Location = new System.Drawing.Point(4, 28);
            this.cmbxGroups.Name = "cmbxGroups";
            this.cmbxGroups.Size = new System.Drawing.Size(181, 22);
            this.cmbxGroups.TabIndex = 5;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button3.Location = new System.Drawing.Point(113, 55);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(72, 20);
            this.button3.TabIndex = 3;
            this.button3.Text = "Отменить";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ChangeGroupButton
            // 
            this.ChangeGroupButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ChangeGroupButton.Location = new System.Drawing.Point(35, 55);
            this.ChangeGroupButton.Name = "ChangeGroupButton";
            this.ChangeGroupButton.Size = new System.Drawing.Size(72, 20);
            this.ChangeGroupButton.TabIndex = 2;
            this.ChangeGroupButton.Text = "Сменить";
            this.ChangeGroupButton.Click += new System.EventHandler(this.ChangeGroupButton_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 20);
            this.label2.Text = "Выберете группу";
            // 
            // panelChangeName
            // 
            this.panelChangeName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelChangeName.Controls.Add(this.btnChangeNameCancel);
            this.panelChangeName.Controls.Add(this.btnChangeName);
            this.panelChangeName.Controls.Add(this.txtChangeName);
            this.panelChangeName.Controls.Add(this.label3);
            this.panelChangeName.Location = new System.Drawing.Point(24, 108);
            this.panelChangeName.Name = "ChangeContactNamePanel";
            this.panelChangeName.Size = new System.Drawing.Size(188, 82);
            this.panelChangeName.Visible = false;
            // 
            // btnChangeNameCancel
            // 
            this.btnChangeNameCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnChangeNameCancel.Location = new System.Drawing.Point(113, 55);
            this.btnChangeNameCancel.Name = "button4";
            this.btnChangeNameCancel.Size = new System.Drawing.Size(72, 20);
            this.btnChangeNameCancel.TabIndex = 3;
            this.btnChangeNameCancel.Text = "Отменить";
            this.btnChangeNameCancel.Click += new System.EventHandler(this.btnChangeNameCancel_Click);
            // 
            // btnChangeName
            // 
            this.btnChangeName.Enabled = false;
            this.btnChangeName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnChangeName.Location = new System.Drawing.Point(35, 55);
            this.btnChangeName.Name = "button5";
            this.btnChangeName.Size = new System.Drawing.Size(72, 20);
            this.btnChangeName.TabIndex = 2;
            this.btnChangeName.Text = "Сменить";
            this.btnChangeName.Click += new System.EventHandler(this.btnChangeName_Click);
            // 
            // txtChangeName
            // 
            this.txtChangeName.Location = new System.Drawing.Point(4, 28);
            this.txtChangeName.Name = "textBox1";
            this.txtChangeName.Size = new System.Drawing.Size(181, 21);
            this.txtChangeName.TabIndex = 1;
            this.txtChangeName.TextChanged += new System.EventHandler(this.txtChangeName_TextChanged);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label3.Location = new System.Drawing.Point(4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(180, 20);
            this.label3.Text = "Введите название контакта";
            // 
            // ContactsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panelChangeName);
            this.Controls.Add(this.panelChangeGroup);
            this.Controls.Add(this.panelAddGroup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ContactsForm";
            this.Text = "Мои контакты";
            this.Load += new System.EventHandler(this.ContactsForm_Load);
            this.panelAddGroup.ResumeLayout(false);
            this.panelChangeGroup.ResumeLayout(false);
            this.panelChangeName.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
