/*
 * Base form that builds two relation table view models and one column table view model from a
 * ProjectViewManager and disposes them along with the form. The parameterless constructor creates
 * its own manager and marks it as owned, so Dispose also disposes that manager. The other
 * constructor takes a manager from the caller and leaves its disposal to the caller.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BcfEditor.ViewModels;
namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// AccessPathBrowserFormBaseの設計クラス
    /// </summary>
    public class AccessPathBrowserFormBase : Form
    {

        /// <summary>
        /// ### デザイナ格納用 ###
        /// 絶対削除しないでください。
        ///
        /// デザイン(ビジュアルスタディオ)を弄るときしかプロジェクトを参照しないです。
        /// デザイナでしか使わないです。
        /// </summary>
        public AccessPathBrowserFormBase()
        {
            ViewManager = new ProjectViewManager();
            // True marks the manager as created by this form, so Dispose will release it.
            _designerInstance = true;
            InitViews();
        }

        /// <summary>
        /// ### 呼び出し先で定義する自作のコンストラクタ ###
        /// 
        /// 呼び出し側クラスよりプロジェクトのインスタンスをｱｰｷﾞｭﾒﾝﾄとして受け取ります。
        /// </summary>
        /// <param name="vm">プロジェクト内の共有クラスをまとめた親クラス</param>
        public AccessPathBrowserFormBase(ProjectViewManager vm)
        {
            // プロジェクトへの参照先をセット
            //    共有ｸﾗｽへのﾎﾟｲﾝﾀとして受け取ります。
            ViewManager = vm;
            // False means the manager belongs to the caller and may be shared, so Dispose leaves
            // it alive.
            _designerInstance = false;
            InitViews();
        }
        /// <summary>
        /// Dispose :必ず削除しないといけない子を書いておく
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The child view models are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing)
            {
                ToManyView.Dispose();
                ToOneView.Dispose();
                ColumnsView.Dispose();
                // Disposing a caller's manager here would break any other form still using it.
                if (_designerInstance)
                {
                    ViewManager.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>View の初期化</summary>
        private void InitViews()
        {
            // This needs ViewManager to be set already, which is why both constructors assign it
            // before calling InitViews.
            ToManyView = ViewManager.CreateRelationTableView();
            ToOneView = ViewManager.CreateRelationTableView();
            ColumnsView = ViewManager.CreateColumnTableView();
        }

        /// <summary>
        /// フォームの共有領域
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] private bool _designerInstance;

        /// <summary>
        /// Hidden keeps the designer from writing these fields into generated initialization code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public ProjectViewManager ViewManager;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public RelationTableViewModel ToManyView;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public RelationTableViewModel ToOneView;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public ColumnTableViewModel ColumnsView;
    }
}
