/*
 * Runs an ASP.NET page that holds two list boxes and moves item texts between them on button
 * clicks: ListBox1 is the list of goods and ListBox2 is the list of bought goods. OnInit wires
 * each button to its handler. Button3 adds a new name from TextBox1 to ListBox1. Button1 and
 * Button2 move one selected item across, and Button4 and Button5 move every item across. Each
 * handler first clears Label4, then writes a message there and returns when its input is missing.
 */
namespace WebForm1
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TWebForm1 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.ListBox ListBox1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.ListBox ListBox2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Button Button4;
        protected System.Web.UI.WebControls.Button Button5;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        
        /// <summary>
        /// Subscribes each button's Click and the page's Load. This must run before those events
        /// are raised, which the call in OnInit ensures.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        private void Button3_Click(object sender, System.EventArgs e)
        {
            
            int count;
            int i;
            
            this.Label4.Text = "";
            count = this.ListBox1.Items.Count;
            // CompareOrdinal against "" matches only an empty box, so a name made only of spaces
            // passes and is added.
            if (System.String.CompareOrdinal(this.TextBox1.Text, "") == 0)
            {
                this.Label4.Text = "请输入商品名称！";
                return;
            }
            
            // The duplicate check is ordinal, so case matters: with "Tea" already listed, "tea" is
            // still added.
            for (i = 0; i < count; i++)
            {
                if (System.String.CompareOrdinal(this.TextBox1.Text, this.ListBox1.Items[i].ToString()) == 0)
                {
                    this.Label4.Text = "已有该商品！";
                    return;
                }
            }
            
            this.ListBox1.Items.Add(this.TextBox1.Text);
            // The box is cleared only after a successful add, so when a message is shown the typed
            // text stays and can be corrected.
            this.TextBox1.Text = "";
        }
        
        private void Button1_Click(object sender, System.EventArgs e)
        {
            
            int count;
            int i;
            
            this.Label4.Text = "";
            count = this.ListBox1.Items.Count;
            // SelectedIndex is -1 when nothing is selected, which also covers an empty ListBox1.
            if (this.ListBox1.SelectedIndex == -1)
            {
                this.Label4.Text = "请选择要购买的商品！";
                return;
            }
            
            // Only the first selected item moves. The break also stops the loop before it reads,
            // with the stale count, past the list that RemoveAt just shortened.
            for (i = 0; i < count; i++)
            {
                if (this.ListBox1.Items[i].Selected)
                {
                    this.ListBox2.Items.Add(this.ListBox1.Items[i].ToString());
                    // The text is copied into ListBox2 before RemoveAt, so Items[i] is still the
                    // selected item when it is read.
                    this.ListBox1.Items.RemoveAt(i);
                    break;
                }
            }
        }
        
        private void Button2_Click(object sender, System.EventArgs e)
        {
            
            int count;
            int i;
            
            this.Label4.Text = "";
            count = this.ListBox2.Items.Count;
            // The empty check comes first, so an empty ListBox2 gets its own message rather than
            // the no-selection one.
            if (count == 0)
            {
                this.Label4.Text = "您还没有购买商品！";
                return;
            }
            
            if (this.ListBox2.SelectedIndex == -1)
            {
                this.Label4.Text = "请选择要退回的商品！";
                return;
            }
            
            for (i = 0; i < count; i++)
            {
                if (this.ListBox2.Items[i].Selected)
                {
                    this.ListBox1.Items.Add(this.ListBox2.Items[i].ToString());
                    this.ListBox2.Items.RemoveAt(i);
                    break;
                }
            }
        }
        
        private void Button4_Click(object sender, System.EventArgs e)
        {
            
            int count;
            int i;
            
            this.Label4.Text = "";
            count = this.ListBox1.Items.Count;
            if (count == 0)
            {
                this.Label4.Text = "您已经购买了所有商品！";
                return;
            }
            
            // Items are appended in order with no duplicate check, then ListBox1 is emptied with a
            // single Clear.
            for (i = 0; i < count; i++)
            {
                this.ListBox2.Items.Add(this.ListBox1.Items[i].ToString());
            }
            
            this.ListBox1.Items.Clear();
        }
        
        private void Button5_Click(object sender, System.EventArgs e)
        {
            
            int count;
            int i;
            
            this.Label4.Text = "";
            count = this.ListBox2.Items.Count;
            if (count == 0)
            {
                this.Label4.Text = "您还没有购买商品！";
                return;
            }
            
            // Mirrors Button4: every item in ListBox2 is copied back to ListBox1, then ListBox2 is
            // cleared.
            for (i = 0; i < count; i++)
            {
                this.ListBox1.Items.Add(this.ListBox2.Items[i].ToString());
            }
            
            this.ListBox2.Items.Clear();
        }
        
        
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
        
        protected override void OnInit(System.EventArgs e)
        {
            // Attaches the handlers during initialization, before Load and the postback click
            // events are raised.
            InitializeComponent();
            base.OnInit(e);
        }

        public TWebForm1()
        {
        }
    }
}
