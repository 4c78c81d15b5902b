namespace Common { }
