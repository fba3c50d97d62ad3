namespace System.Freevision
{
    //云端 layoutList 结果项 / an item of the cloud's layoutList result
    public class LayoutList
    {
        public int id;
        public string title;
    }
}
