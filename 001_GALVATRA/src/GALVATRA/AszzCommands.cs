using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Colors;
using System.Windows.Forms;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [CommandMethod("AsZz", CommandFlags.Modal)]
        public void AsZz()
        {
            #region 变量
            bool yn = false;
            #endregion

            #region 函数体
            //校验本机注册信息
            string hostId = (string)GetHostObject();
            if (!FileExists(ResourceStrings.StringTable.GetString(13006)))
            {
                //未找到注册文件，显示注册界面
                IsoxmlConfig.frmReg pa = new IsoxmlConfig.frmReg();
                // The command returns after the form closes, so nothing is drawn in this run even
                // if registration succeeds; the user must run the command again.
                ShowModalForm(pa);
                return;
            }

            string text = (string)ReadFileText(ResourceStrings.StringTable.GetString(13056));
            string code = (string)ForwardValue(text);
            // Drawing happens only when the stored code equals this machine's identity; any
            // mismatch shows the form and stops.
            if (!AreStringsEqual(hostId, code))
            {
                //注册信息不符，显示注册界面
                IsoxmlConfig.frmReg yx = new IsoxmlConfig.frmReg();
                ShowModalForm(yx);
                return;
            }
            yn = true;
            #endregion

            #region Cade绘制
            if (yn)
            {
                // Reached only after both registration checks pass.
                cadeTool(new cadeBlock(CreateSupportSolid));
            }
            #endregion
        }

        #region Acad命令注册
        [MethodImpl(MethodImplOptions.NoInlining)]
        [CommandMethod("ZcZz", CommandFlags.Modal)]
        public void RunBearingCommand()
        {
            #region 变量
            bool yn = false;
            #endregion

            #region 函数体
            //校验本机注册信息
            string hostId = (string)GetHostObject();
            if (!FileExists(ResourceStrings.StringTable.GetString(13106)))
            {
                //未找到注册文件，显示注册界面
                IsoxmlConfig.frmReg pa = new IsoxmlConfig.frmReg();
                // As in AsZz, the command ends after the form, so drawing needs a fresh run.
                ShowModalForm(pa);
                return;
            }

            string text = (string)ReadFileText(ResourceStrings.StringTable.GetString(13156));
            string code = (string)ForwardValue(text);
            if (!AreStringsEqual(hostId, code))
            {
                //注册信息不符，显示注册界面
                IsoxmlConfig.frmReg yx = new IsoxmlConfig.frmReg();
                ShowModalForm(yx);
                return;
            }
            yn = true;
            #endregion

            #region Cade绘制
            if (yn == true)
            {
                cadeTool(new cadeBlock(BuildBearingSolid));
            }
            #endregion
        }
        #endregion
        #region 辅助函数
        /// <summary>
        /// 绕Z轴环形复制元素
        /// </summary>
        /// <param name="entity">被复制的元素</param>
        /// <param name="center">旋转中心</param>
        /// <param name="count">返回数组的长度</param>
        /// <param name="totalAngle">总旋转角度</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Entity[] CopyEntitiesAlongArray(Entity entity, Point3d center, int count, double totalAngle)
        {
            Entity[] copies;
            int i;
            Matrix3d rotation;
            // count is the total including the original, so count-1 rotated copies are made.
            copies = new Entity[count];
            // The original entity itself fills slot 0, so callers must not add it again; count
            // must be at least 1 or this index throws.
            copies[0] = entity;  //首元素为该元素本身
            for (i = 1; i < count; i++)
            {
                // Step angle is totalAngle*i/count, so copies never reach the full angle: with
                // count=4 and a full turn the angles are 0, 90, 180 and 270 degrees, which avoids
                // a duplicate at 360.
                rotation = CreateRotationMatrix(totalAngle * i / count, GetZAxisVector(), center);    //绕过center点的Z轴旋转
                copies[i] = (Entity)CopyTransformed(entity, rotation); //旋转后的复制单元
            }
            return copies;
        }
        #endregion
    }
}
