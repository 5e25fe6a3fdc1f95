using TrialExamCommon.Model;

namespace TrialExamCommon.DAO
{
    /// <summary>  
    /// Configをアクセスするインターフェース  
    /// </summary> 
    public interface IConfigDao : ICommonDao
    {
        /// <summary>
        /// config情報を取得
        /// </summary>
        /// <returns>DBのconfigの情報</returns>
        Config GetConfig();

        /// <summary>
        /// configを更新
        /// </summary>
        /// <param name="config">更新情報が含まれたconfigの情報</param>
        void UpdateConfig(Config config);

        /// <summary>
        /// configを設定
        /// </summary>
        /// <param name="config">配置情報が含まれたconfigの情報</param>
        void InsertConfig(Config config);
    }    
}
