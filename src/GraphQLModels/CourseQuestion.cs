namespace Quanelio.GraphQLModels
{
    /// <summary>Part of a course's payload; the app reads none of its fields.</summary>
    public class CourseQuestion
    {
    }
}
